/*
 * Code-behind for a compiled-XAML content view whose constructor only builds the components
 * declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailProductInfoContentView : ContentView
    {
        public OrderDetailProductInfoContentView()
        {
            InitializeComponent();
        }
    }
}
