/*
 * Code-behind for a Xamarin.Forms page built from compiled XAML, bound to its view model type
 * through the generic base page.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolvonixLoveBannerPage : BaseAppPage<SolvonixLoveBannerPageViewModel>
    {
        public SolvonixLoveBannerPage()
        {
            // Builds the XAML-defined elements; anything named in the markup is unset until this
            // runs.
            InitializeComponent();
        }
    }
}
