using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth
{
    /// <summary>
    /// The model of WholeHealthCategoryDetailListPage, which is in no folder of this version (WholeHealthCategoryDetailListPage stays out of the build).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class WholeHealthCategoryDetailListPageViewModel : NavigatingViewModel
    {
        public WholeHealthCategoryDetailListPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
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
