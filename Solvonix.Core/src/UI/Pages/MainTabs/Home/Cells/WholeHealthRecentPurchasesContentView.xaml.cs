/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WholeHealthRecentPurchasesContentView : ContentView
    {
        public WholeHealthRecentPurchasesContentView()
        {
            // Builds the XAML-declared children.
            InitializeComponent();
        }
    }
}
