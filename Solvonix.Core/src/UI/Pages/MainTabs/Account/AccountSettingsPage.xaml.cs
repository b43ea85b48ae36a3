/*
 * Code-behind for an account settings page whose generic base page carries the
 * AccountSettingsPageViewModel type; it only loads its markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSettingsPage : BaseAppPage<AccountSettingsPageViewModel>
    {
        public AccountSettingsPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
