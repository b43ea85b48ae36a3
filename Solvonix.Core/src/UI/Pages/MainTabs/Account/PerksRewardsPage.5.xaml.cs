using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
    }
}
