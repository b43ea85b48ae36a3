using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart
{
    /// <summary>
    /// The model of RxUserVetsPage, which is in no folder of this version (RxUserVetsPage stays out of the build).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class RxUserVetsPageViewModel : NavigatingViewModel
    {
        public RxUserVetsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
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
