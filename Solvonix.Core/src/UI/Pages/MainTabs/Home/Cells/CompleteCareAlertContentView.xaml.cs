/*
 * Code-behind for a view whose layout comes from XAML that is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompleteCareAlertContentView
    {
        public CompleteCareAlertContentView()
        {
            // Builds the child elements declared in the XAML markup.
            InitializeComponent();
        }
    }
}
