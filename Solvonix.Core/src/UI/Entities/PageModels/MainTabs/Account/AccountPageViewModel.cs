using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    /// <summary>
    /// The model of AccountPage, which is in no folder of this version (AccountPage stays out of the build).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class AccountPageViewModel : NavigatingViewModel
    {
        public AccountPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
        {
            Load = new AsyncCommand(() =>
            {
                IsBusy = false;
                LoadCompleted = true;
                return Task.CompletedTask;
            });
        }
    }
}
