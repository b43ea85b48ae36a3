using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Lists address or place suggestions (LocationSuggestionParamter) and closes with the chosen
    /// one, and its shipping address when the caller gave addresses; closing otherwise returns a
    /// cancelled result.
    /// </summary>
    public class LocationSuggestionsViewModel : BaseListViewModel<LocationSuggestionParamter, LocationSuggestionResult>
    {
        IMvxCommand _closeCommand;

        public LocationSuggestionsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public override bool HandleSelection => true;

        /// <summary>
        /// Closing without a choice returns the result flagged true, with no suggestion and no
        /// address.
        /// </summary>
        public IMvxCommand CloseCommand => _closeCommand ?? (_closeCommand = new MvxAsyncCommand(
            () => NavigationService.Close(this, new LocationSuggestionResult(true))));

        protected override Task Init(LocationSuggestionParamter parameter)
        {
            var suggestions = parameter?.Suggestions ?? Enumerable.Empty<string>();
            ListItems = new MvxObservableCollection<BaseCellViewModel>(suggestions.Select(s => new LocationSuggestionCellViewModel(s)));
            return Task.CompletedTask;
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Taps on any other cell type are ignored, and the list stays open.
            if (!(item is LocationSuggestionCellViewModel cell))
            {
                return Task.CompletedTask;
            }

            // Suggestions and addresses are paired by position. Init adds one cell per suggestion
            // in order, so a cell's list index is its suggestion index. A missing or shorter
            // address list gives a null address.
            var index = ListItems.IndexOf(cell);
            var addresses = Parameter?.ShippingAddrressList;
            var address = addresses != null && index >= 0 && index < addresses.Count ? addresses[index] : null;
            return NavigationService.Close(this, new LocationSuggestionResult(cell.DescriptionText, address));
        }
    }
}
