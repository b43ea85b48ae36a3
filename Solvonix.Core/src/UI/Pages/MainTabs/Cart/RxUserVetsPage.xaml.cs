/*
 * Code-behind for a page whose XAML is compiled at build time, typed by its base class to
 * RxUserVetsPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RxUserVetsPage : BaseAppPage<RxUserVetsPageViewModel>
    {
        public RxUserVetsPage()
        {
            // Builds the controls declared in the page's XAML, which don't exist until this call
            // returns.
            InitializeComponent();
        }
    }
}
