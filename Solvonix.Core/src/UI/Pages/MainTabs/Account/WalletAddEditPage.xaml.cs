/*
 * Code-behind for a Xamarin.Forms page built on BaseAppPage with WalletAddEditPageViewModel, whose
 * XAML is compiled at build time.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletAddEditPage : BaseAppPage<WalletAddEditPageViewModel>
    {
        public WalletAddEditPage()
        {
            // Builds the controls declared in the page's XAML; they cannot be used before this
            // call.
            InitializeComponent();
        }
    }
}
