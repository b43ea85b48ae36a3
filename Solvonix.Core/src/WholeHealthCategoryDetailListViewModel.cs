/*
 * Detail list for a single whole health check. Init gets the check from the navigation parameter
 * or, for deep links, fetches the pet's checks and matches one by category name. BuildListItems
 * then turns the check into cells: a description cell, an optional header, and one cell per
 * recommendation. Product recommendations get shop and view-all callbacks, and action
 * recommendations share RecommendationCommand. Every handler posts a tracking event keyed on
 * _targetCheck's category and answer before it navigates. This means Init must have set
 * _targetCheck before any cell command runs.
 */
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Section = System.Collections.Generic.Dictionary<string, string>;

namespace Solvonix.Core
{
    public class WholeHealthCategoryDetailListViewModel : BaseListViewModel<WholeHealthDetailParameter>
    {
        /// <summary>
        /// The check this screen shows. Init sets it, and every tracking handler reads it for the
        /// category key and the answer.
        /// </summary>
        private Check _targetCheck;

        public WholeHealthCategoryDetailListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Whole Health Check";
        }

        protected override Task Init(WholeHealthDetailParameter parameter)
        {
            // A deep link carries only the pet id and a category name in Question. The check
            // therefore has to be fetched and then found by a case-insensitive, culture-invariant
            // category match.
            if (parameter.IsDeepLink)
            {
                return GetFromApi(async () =>
                {
                    var wholeHealthResponse = await AccountService.GetWholeHealthForPetAsync(parameter.PetMasterId);
                    // If no category matches, the user sees an alert and the list is never built.
                    if (wholeHealthResponse != null && wholeHealthResponse.Checks != null &&
                        wholeHealthResponse.Checks.Any(c => c.Category.Equals(parameter.Question, System.StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // Only the first match is used. Any later checks whose category is equal
                        // when case is ignored are dropped.
                        _targetCheck = wholeHealthResponse?.Checks?.Where(c => c.Category.Equals(parameter.Question, System.StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        await BuildListItems(_targetCheck);
                    }
                    else
                    {
                        await UserDialogs.AlertAsync("We could't find the page you requested. Please try again.", "Ruh-oh!");
                    }
                });
            }
            else
            {
                // Normal navigation already passes the check, so no API call is made.
                _targetCheck = parameter.Check;
                return BuildListItems(_targetCheck);
            }
        }

        /// <summary>
        /// The work is synchronous and the method returns a completed task. A null check leaves
        /// ListItems untouched. For example, a check with one product and one action recommendation
        /// yields four cells: detail, the plural header, a product cell and an action cell.
        /// </summary>
        private Task BuildListItems(Check check)
        {
            if (check == null)
            {
                return Task.CompletedTask;
            }
            var data = new System.Collections.Generic.List<BaseCellViewModel>();

            data.Add(new WholeHealthCategoryDetailCellViewModel(check.Category, check.Answer, check.CategoryDescription));
            if (check.HasRecommendations)
            {
                // isPlural is true only when there are two or more recommendations. A single
                // recommendation gets the singular header.
                var isPlural = check?.Recommendations?.Count > 1;
                data.Add(new WHReccomendationsHeaderCellViewModel(isPlural));
                for (int i = 0; i < check.Recommendations.Count; i++)
                {
                    var recommendation = check.Recommendations[i];
                    check.SetRecommendation(i);
                    // A recommendation that is neither a product type nor an action type gets no
                    // cell.
                    if (recommendation.IsProductType)
                    {
                        data.Add(new WholeHealthRecommendationCellViewModel(recommendation, ShowPDP, ShowPLP));
                    }
                    else if (recommendation.IsActionType)
                    {
                        data.Add(new WHRecommendationActionCellViewModel(recommendation, RecommendationCommand));
                    }
                }
            }
            // The whole collection is replaced at once rather than filled item by item.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(data);
            return Task.CompletedTask;
        }

        IMvxAsyncCommand<Recommendation> _recommendationCommand;
        /// <summary>
        /// The command is created once. Every action cell shares this instance and passes its own
        /// recommendation as the parameter.
        /// </summary>
        public IMvxAsyncCommand<Recommendation> RecommendationCommand => _recommendationCommand ??
            (_recommendationCommand = new MvxAsyncCommand<Recommendation>(OnRecommendationActionAsync));

        /// <summary>
        /// On Android, a ShopViewModel instance is loaded through the MvvmCross loader before a
        /// product list or product detail message is published. On other platforms nothing happens.
        /// The GetFromApi call is not awaited here.
        /// </summary>
        private void PreparePlatform()
        {
            // shopViewModel must be loaded - android
            if (PlatformService.GetDeviceInfo().Platform == Platform.Android)
            {
                GetFromApi(async () =>
                {
                    await Task.CompletedTask;
                    var loader = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>();
                    var request = new MvxViewModelInstanceRequest(typeof(ShopViewModel));
                    request.ViewModelInstance = loader.LoadViewModel(request, null, null);
                });
            }
        }

        /// <summary>
        /// Handles a product cell's view-all command. It first tracks the event with the category
        /// id, sending a fixed marker if the id is empty. If ProductCategoryDefaultAction is true,
        /// it switches to the shop tab. Otherwise it prepares the platform and publishes a message
        /// that opens the product list for that category.
        /// </summary>
        private void ShowPLP(Recommendation recItem)
        {
            var categoryId = recItem.ProductCategoryId;

            var section = new Section { { "Category:" + _targetCheck.Category, _targetCheck.Answer ?? "" } };
            section.Add("CategoryId", string.IsNullOrEmpty(categoryId) ? "NullOrMissingCategoryId" : categoryId);
            TrackingService.PostTrackingEventAsync("WHC-View-All".ToLower(), section);

            if (recItem.ProductCategoryDefaultAction)
            {
                // The discard fires the main-thread dispatch without awaiting it, so this method
                // returns before the tab changes.
                _ = InvokeOnMainThreadAsync(() =>
                {
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
                });
            }
            else
            {
                // calling VC's refreshData fails to initialize data & UI
                PreparePlatform();

                // via new PLP
                _ = InvokeOnMainThreadAsync(() =>
                {
                    Messenger.Publish(new ShopShowPlpActionMessage(this, new SimpleCategoryParameter(recItem.Name, categoryId)));
                });
            }
        }

        /// <summary>
        /// Handles a product cell's shop command. If there is no SKU, nothing is tracked or opened.
        /// </summary>
        private void ShowPDP(Recommendation recItem)
        {
            var sku = recItem.ProductSku;

            if (!string.IsNullOrEmpty(sku))
            {
                // track event for shop "now"
                var section = new Section
                {
                    { "Category:" + _targetCheck.Category, _targetCheck.Answer ?? "" },
                    { "Product Sku", sku ?? "" },
                    { "Recommendation", recItem?.Name ?? "" },
                    { "Product Name", recItem?.ProductName ?? "" }
                };
                TrackingService.PostTrackingEventAsync("WHC-Shop-Now".ToLower(), section);

                // calling VC's refreshData fails to initialize data & UI
                PreparePlatform();

                // via new PDP
                Messenger.Publish(new ShopShowPdpActionMessage(this, sku));
            }
        }

        /// <summary>
        /// Tracks the button click, then maps ButtonAction to a services tile through a tab
        /// presentation hint. The match is exact and case-sensitive, so "vet", null or any other
        /// value falls to the default case and returns a completed task with no navigation.
        /// </summary>
        private Task OnRecommendationActionAsync(Recommendation recItem)
        {
            Task task = null;

            var btAction = recItem.ButtonAction;

            // track event for button action (CTA)
            var section = new Section { { "Category:" + _targetCheck.Category, _targetCheck.Answer ?? "" }, { "Destination", btAction } };
            TrackingService.PostTrackingEventAsync("WHC-Button-Click".ToLower(), section);

            switch (btAction)
            {
                case "VET":
                    task = NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel),
                        new ServicesParameter { TileToSelect = ServicesParameter.Tile.Zalrinix }));
                    break;

                case "GROOMING":
                    task = NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel),
                        new ServicesParameter { TileToSelect = ServicesParameter.Tile.Grooming }));
                    break;

                case "TRAINING":
                    task = NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel),
                        new ServicesParameter { TileToSelect = ServicesParameter.Tile.Training }));
                    break;

                default:
                    task = Task.CompletedTask;
                    break;
            }
            return task;
        }
    }
}
