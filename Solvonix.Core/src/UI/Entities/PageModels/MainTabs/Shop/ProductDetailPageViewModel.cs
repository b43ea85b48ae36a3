using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    /// <summary>
    /// The model of ProductDetailPage, which is in no folder of this version (ProductDetailPage stays out of the build).
    /// Written from its callers, which only navigate to it or send it data: it loads nothing.
    /// </summary>
    public class ProductDetailPageViewModel : NavigatingViewModel
    {
        public ProductDetailPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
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
