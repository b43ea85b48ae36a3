/*
 * Code-behind for a Xamarin.Forms content view whose layout comes entirely from its XAML, compiled
 * at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailSubTotalContentView : ContentView
    {
        public OrderDetailSubTotalContentView()
        {
            // Builds the view from its XAML; any named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
