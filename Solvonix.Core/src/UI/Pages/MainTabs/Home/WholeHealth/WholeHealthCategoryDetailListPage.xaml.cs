/*
 * Xamarin.Forms page typed to its view model through BaseAppPage, with its XAML compiled at build
 * time.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.WholeHealth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WholeHealthCategoryDetailListPage : BaseAppPage<Entities.PageModels.MainTabs.Home.WholeHealth.WholeHealthCategoryDetailListPageViewModel>
    {
        public WholeHealthCategoryDetailListPage()
        {
            // Builds the controls declared in the page's XAML, which don't exist before this call.
            InitializeComponent();
        }
    }
}
