/*
 * Code-behind for a XAML-defined view that adds no logic beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompleteCareViewMoreContentView : ContentView
    {
        public CompleteCareViewMoreContentView()
        {
            // Builds the view from its compiled XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
