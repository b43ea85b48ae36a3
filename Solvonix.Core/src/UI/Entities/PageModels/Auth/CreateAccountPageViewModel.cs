using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Auth
{
    /// <summary>
    /// The model of CreateAccountPage, which is in no folder of this version (CreateAccountPage stays out of the build).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class CreateAccountPageViewModel : NavigatingViewModel
    {
        public CreateAccountPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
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
