/*
 * Xamarin.Forms view code-behind whose layout comes from the paired XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class CompleteCareDescriptionContentView : Xamarin.Forms.ContentView
    {
        public CompleteCareDescriptionContentView()
        {
            // Loads the XAML layout; without it the view stays empty.
            InitializeComponent();
        }
    }
}
