/*
 * Code-behind for a XAML-defined ContentView; its constructor only loads the paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class CompleteCareProductItemContentView : ContentView
    {
        public CompleteCareProductItemContentView()
        {
            // Builds the elements declared in XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
