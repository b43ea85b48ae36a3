/*
 * Top-level whole health list for one pet. Init fetches the pet's checks and builds a title cell
 * followed by one category cell per check, giving each cell ShowDetailsAsync as its callback. That
 * callback tracks a see-recommendations event and then navigates to the detail list. It passes the
 * Check object itself, so the detail screen does not fetch it again.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class WholeHealthListViewModel : BaseListViewModel<WholeHealthNavigationParameter>
    {
        public WholeHealthListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Whole Health Check";
        }

        protected override Task Init(WholeHealthNavigationParameter parameter)
        {
            return GetFromApi(async () =>
            {
                var wholeHealthResponse = await AccountService.GetWholeHealthForPetAsync(parameter.PetMasterId);
                // A null response leaves ListItems unchanged.
                if (wholeHealthResponse != null)
                {
                    var data = new System.Collections.Generic.List<BaseCellViewModel>();

                    data.Add(new WholeHealthTitleCellViewModel(wholeHealthResponse.IntroHeader, wholeHealthResponse.IntroText, wholeHealthResponse.PetHeader));
                    foreach (var check in wholeHealthResponse?.Checks)
                    {
                        data.Add(new WholeHealthCategoryCellViewModel(check, ShowDetailsAsync));
                    }

                    ListItems = new MvxObservableCollection<BaseCellViewModel>(data);
                }

            });
        }

        private Task ShowDetailsAsync(Check check)
        {
            // The tracking key embeds the category name. A null answer is sent as an empty string.
            var section = new System.Collections.Generic.Dictionary<string, string>{{ "Category:" + check.Category, check.Answer ?? "" }};
            TrackingService.PostTrackingEventAsync("WHC-See-Recommendations".ToLower(), section);

            return NavigationService.Navigate<WholeHealthCategoryDetailListViewModel, WholeHealthDetailParameter>(new WholeHealthDetailParameter(check));
        }

    }
}
