using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Auth
{
    /// <summary>
    /// The model of a page that is in no folder of this version (there is no PartnerLoginPage).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class PartnerLoginPageViewModel : NavigatingViewModel
    {
        public PartnerLoginPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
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
