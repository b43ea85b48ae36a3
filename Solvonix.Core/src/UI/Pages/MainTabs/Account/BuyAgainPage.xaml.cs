/*
 * Defines a page whose XAML is compiled at build time and whose view model type is
 * BuyAgainPageViewModel, supplied through BaseAppPage.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyAgainPage : BaseAppPage<BuyAgainPageViewModel>
    {
        public BuyAgainPage()
        {
            // Builds the controls declared in the paired XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
