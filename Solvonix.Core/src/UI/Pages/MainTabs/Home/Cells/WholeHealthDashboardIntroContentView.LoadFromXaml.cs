/*
 * Builds this content view's visual tree at runtime by parsing its XAML file.
 */
using Solvonix.Core.UI.Entities.Models.Home.Cells;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlFilePath("UI/Pages/MainTabs/Home/Cells/WholeHealthDashboardIntroContentView.xaml")]
    public partial class WholeHealthDashboardIntroContentView : ContentView
    {
        private void __InitComponentRuntime()
        {
            // Xamarin.Forms uses the passed type to find the XAML belonging to this class, then
            // applies that markup to this instance.
            LoadFromXaml(this, typeof(WholeHealthDashboardIntroContentView));
        }
    }
}
