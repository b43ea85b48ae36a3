/*
 * Xamarin.Forms view whose contents are built from XAML markup at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class CompleteCareButtonContentView : ContentView
    {
        public CompleteCareButtonContentView()
        {
            // Loads the XAML layout; named child elements exist only after this call.
            InitializeComponent();
        }
    }
}
