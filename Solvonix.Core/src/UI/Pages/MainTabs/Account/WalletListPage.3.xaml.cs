using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletListPage : BaseAppPage<WalletListPageViewModel>
    {
    }
}
