/*
 * Base view model for a flat list of cells. ListItems, SetListItems and AddRangeToListItems all
 * keep IsEmpty in step with the collection. The selection command first posts a tracking event for
 * ITrackable items, then either navigates for IViewModelDestination items or hands the item to
 * ItemSelectedAsync. The pull-to-refresh command sets IsRefreshing while ReloadDataAsync runs, and
 * GetFromApi reads that flag to hide its loading indicator during a refresh. GetOfferAction turns
 * an Offer's action type into a ready-made navigation action.
 */
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using MvvmCross.Commands;
using System;
using Solvonix.DataObjects;
using System.Linq;
using Xamarin.Forms;
using System.Collections.Generic;
using MvvmCross.Navigation;
using Xamarin.Essentials;
using Acr.UserDialogs;
using Xamarin.Forms.PlatformConfiguration;
using Point = Xamarin.Forms.Point;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class BaseListViewModel : BaseViewModel
    {
        private bool _isEmpty;
        private MvxAsyncCommand<BaseCellViewModel> _itemSelectedCommand;
        /// <summary>
        /// Backing field for ItemSelected.
        /// </summary>
        private BaseCellViewModel itemSelected;

        public BaseListViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices) { }

        private MvxObservableCollection<BaseCellViewModel> _listItems { get; set; }
        public virtual MvxObservableCollection<BaseCellViewModel> ListItems
        {
            get => _listItems;
            set
            {
                _listItems = value;
                RaisePropertyChanged(() => ListItems);
                // IsEmpty is recomputed after the change is raised, and a null collection counts
                // as empty.
                IsEmpty = _listItems == null || !_listItems.Any();
            }
        }

        /// <summary>
        /// Writes the backing field directly, so the ListItems setter and its notification are
        /// bypassed. A null list gives a new empty collection. The change is raised unless
        /// isInitialize is true and shouldRaiseChangeEvent is false. For example,
        /// SetListItems(items, true) stays silent, while SetListItems(items, true, true) notifies.
        /// </summary>
        public void SetListItems(IEnumerable<BaseCellViewModel> list, bool isInitialize = false, bool shouldRaiseChangeEvent = false)
        {
            if (list == null)
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>();
            }
            else
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>(list);
            }

            // At this point _listItems is never null, so IsEmpty is true exactly when the list had
            // no items.
            IsEmpty = _listItems == null || !_listItems.Any();
            if (!isInitialize || shouldRaiseChangeEvent)
            {
                Task.Delay(1);
                RaisePropertyChanged(() => ListItems);
            }
        }

        /// <summary>
        /// Does nothing when the collection has not been created yet; call SetListItems or
        /// InitializeListItemsCollection first. IsEmpty is recomputed after the items are added.
        /// </summary>
        public void AddRangeToListItems(IEnumerable<BaseCellViewModel> list)
        {
            if (_listItems != null)
            {
                // The list must not be null here, because foreach over null throws. Each Add
                // raises the collection's own change event.
                foreach (var item in list)
                {
                    _listItems.Add(item);
                }

                IsEmpty = !_listItems.Any();

                // After the individual adds, one whole-property change is raised as well.
                RaisePropertyChanged(() => ListItems);
            }
        }

        public void InitializeListItemsCollection()
        {
            // With isInitialize left false, this raises a ListItems change, and IsEmpty becomes
            // true.
            SetListItems(null);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public virtual IMvxCommand ItemSelectedCommand
        {
            get
            {
                _itemSelectedCommand = _itemSelectedCommand ?? new MvxAsyncCommand<BaseCellViewModel>(DoSelectItemAsync);
                return _itemSelectedCommand;
            }
        }

        /// <summary>
        /// Each read creates a new command, and whether it can run follows SupportPullRefresh at
        /// the time it is asked.
        /// </summary>
        public IMvxCommand ReloadCommand => new MvxAsyncCommand(DoReloadDataAsync, () => SupportPullRefresh);

        public BaseCellViewModel ItemSelected
        {
            get => itemSelected;
            set
            {
                SetProperty(ref itemSelected, value);
                // Every assignment also starts ItemSelectedAsync with the new value, null
                // included, regardless of HandleSelection and HandleNavigation; the setter does
                // not wait for it to finish.
                ItemSelectedAsync(value);
            }
        }

        public virtual string BusyMessage => strings.Reloading_data___;

        public virtual bool SupportPullRefresh => true;

        /// <summary>
        /// By default selection is ignored and navigation is handled, so subclasses must override
        /// HandleSelection to receive ItemSelectedAsync calls from the command.
        /// </summary>
        public virtual bool HandleSelection => false;

        public virtual bool HandleNavigation => true;

        public virtual Task ItemSelectedAsync(BaseCellViewModel item)
        {
            return Task.FromResult(0);
        }

        protected virtual Task ReloadDataAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The default ignores dependantTask. DoReloadDataAsync calls only the parameterless
        /// overload.
        /// </summary>
        protected virtual Task ReloadDataAsync(Task dependantTask)
        {
            return Task.CompletedTask;
        }

        private async Task DoSelectItemAsync(BaseCellViewModel item)
        {
            var viewModelDestination = item as IViewModelDestination;
            var trackableItem = item as ITrackable;

            // Tracking comes first and happens whether or not the item then navigates.
            // AdditionalParams is sent only when it is non-null.
            if (trackableItem != null && !string.IsNullOrEmpty(trackableItem.TrackingTag))
            {
                if(trackableItem.AdditionalParams != null)
                {
                    TrackingService.PostTrackingEvent(trackableItem.TrackingTag, trackableItem.AdditionalParams);
                }
                else
                {
                    TrackingService.PostTrackingEvent(trackableItem.TrackingTag);
                }
            }

            // All four conditions must hold to navigate. If any fails, control falls through to
            // the HandleSelection check.
            if (HandleNavigation && viewModelDestination != null && viewModelDestination.ShouldNavigate
                  && viewModelDestination.ViewModelDestination != null)
            {
                // A non-null parameter takes the reflective route, which needs the parameter's
                // runtime type; without one, the plain Navigate(Type) overload is used.
                if (viewModelDestination.ParameterValue != null)
                {
                    await NavigateWithParameter(viewModelDestination.ViewModelDestination, viewModelDestination.ParameterValue);
                    return;
                }

                await NavigationService.Navigate(viewModelDestination.ViewModelDestination);
                return;
            }

            if (!HandleSelection)
            {
                return;
            }

            await ItemSelectedAsync(item);
        }

        public Task NavigateWithParameter(Type viewModelDestination, object parameter)
        {
            // The parameter must be non-null, since GetType is called on it. For example, a string
            // parameter makes this NavigateFromCell<string>, which is invoked on NavigationService
            // with the destination, the parameter, null and CancellationToken.None.
            var dynMethod = typeof(SolvonixNavigation)
                           .GetMethods()
                           .Where(x => x.Name == "NavigateFromCell")
                           .FirstOrDefault()
                           .MakeGenericMethod(new Type[] { parameter.GetType() });

            return (Task)dynMethod.Invoke(NavigationService, new[] { viewModelDestination, parameter, null, System.Threading.CancellationToken.None });
        }

        private async Task DoReloadDataAsync()
        {
            // IsRefreshing is set before the reload, so any GetFromApi calls made during it skip
            // the loading indicator.
            IsRefreshing = true;
            await ReloadDataAsync();
            IsRefreshing = false;
        }

        protected override Task GetFromApi(Func<Task> action, Func<Task> onTryAgain = null, bool showLoadingIndicator = true, string memberName = "", bool applyRetryPolicy = false, bool hideIndicatorOnFinish = true, Action onApiError = null, Action onAnyError = null, int retryCount = 0)
        {
            // The flag can only go from true to false. If a caller asks for the indicator during a
            // refresh it is turned off, and a false request stays false.
            if (showLoadingIndicator)
            {
                showLoadingIndicator = !IsRefreshing;
            }

            return base.GetFromApi(action, onTryAgain, showLoadingIndicator, memberName, applyRetryPolicy, hideIndicatorOnFinish, onApiError, onAnyError, retryCount);
        }

        /// <summary>
        /// Returns null only for a null offer. Otherwise it always returns a wrapper that runs
        /// navAction, which may be null and is then skipped, and posts the offer's click event only
        /// when doPostClickEvent is true and the action type set trackClickEventForAction. That
        /// covers CATEGORY, PRODUCT, WEB_NAVIGATE, PRODUCT_SEARCH and STORE_LOCATOR.
        /// </summary>
        protected Action GetOfferAction(Offer offer, bool doPostClickEvent = false, string cameFrom = null, Category category = null, HomeScreenLanding homeScreenLanding = null)
        {
            if(offer == null)
            {
                return null;
            }

            Action navAction = null;
            bool trackClickEventForAction = false;
            List<Offer> offersToList;

            switch (offer.ActionType)
            {
                case OfferAction.CATEGORY:
                    // With no category there is no navigation, but the click is still marked as
                    // trackable.
                    if (category != null)
                    {
                        // This async lambda is assigned to a plain Action, so the caller cannot
                        // await it. A missing title on the passed category is filled in from
                        // ProductService, with the literal "Shop" used when the info is null, the
                        // name is empty or the call throws.
                        navAction = async () =>
                        {
                            if(string.IsNullOrEmpty(category.Title))
                            {
                                try
                                {
                                    var info = await ProductService.GetCategoryInfoAsync(category.Id);
                                    category.Title = info != null && !string.IsNullOrEmpty(info.CategoryName) ? info.CategoryName : "Shop";
                                }
                                catch
                                {
                                    category.Title = "Shop";
                                }
                            }

                            await NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category) { Category = category });
                        };
                    }
                    trackClickEventForAction = true;
                    break;
                case OfferAction.PRODUCT:
                    navAction = () => ShowProductListing(offer.ProductSKU);
                    trackClickEventForAction = true;
                    break;
                case OfferAction.WEB_NAVIGATE:
                    navAction = () => ShowUrl(offer.WebUrl);
                    trackClickEventForAction = true;
                    break;
                case OfferAction.PRODUCT_SEARCH:
                    navAction = () => NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Search) 
                    { 
                        Query = offer.SearchString, 
                        ShopImageUrl = offer.ShopImageUrl
                    });
                    trackClickEventForAction = true;
                    break;
                case OfferAction.APP_ACTION:
                    switch (offer.AppAction)
                    {
                        case OfferAppAction.CREATE_USER:
                            // This navigates only for a logged-out user and never marks the click
                            // as trackable.
                            if (!AccountService.IsUserLoggedIn)
                                navAction = () => NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter());
                            break;
                        case OfferAppAction.STORE_LOCATOR:
                            navAction = () => NavigationService.Navigate<StoreLocatorViewModel>();
                            trackClickEventForAction = true;
                            break;
                    }
                    break;
                case OfferAction.SHOW_OFFER_LIST:
                    // The offers are picked when the action is built, not when it is invoked.
                    // Entries that are themselves SHOW_OFFER_LIST are left out, and the rest are
                    // ordered by Ordinal. The result is null when homeScreenLanding or its Offers
                    // is null.
                    offersToList = homeScreenLanding?.Offers
                        ?.Where(x => x.Position == OfferPosition.OFFER_LIST_SCREEN && x.ActionType != OfferAction.SHOW_OFFER_LIST)
                        ?.OrderBy(x => x.Ordinal)?.ToList();

                    navAction = () => NavigationService.Navigate<OfferListViewModel, OfferListParameter>(new OfferListParameter
                                                                                                         {
                                                                                                              Offers = offersToList,
                                                                                                              Landing = homeScreenLanding
                                                                                                         });
                    break;
                case OfferAction.SERVICES_TAB:
                    // The four services cases differ only in the tile they open, and none of them
                    // marks the click as trackable.
                    navAction = () => NavigateToServicesTab(ServicesParameter.Tile.None, cameFrom: cameFrom);
                    break;
                case OfferAction.IN_STORE_TRAINING:
                    navAction = () => NavigateToServicesTab(ServicesParameter.Tile.Training, cameFrom: cameFrom);
                    break;
                case OfferAction.GROOMING:
                    navAction = () => NavigateToServicesTab(ServicesParameter.Tile.Grooming, cameFrom: cameFrom);
                    break;
                case OfferAction.WAG_WALKING:
                    navAction = () => NavigateToServicesTab(ServicesParameter.Tile.Walking, cameFrom: cameFrom);
                    break;
                case OfferAction.FOOD_COACH:
                    navAction = () => NavigationService.Navigate<FoodCoachWebViewViewModel>();
                    break;
                case OfferAction.MEMBERSHIP:
                    navAction = () => NavigationService.Navigate<MembershipWebViewViewModel>();
                    break;
                case OfferAction.PETS_TAB:
                    // Tabs are switched through a presentation hint rather than by pushing a view
                    // model.
                    navAction = () => NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
                    break;
                case OfferAction.PALS_REWARDS:
                    navAction = () => NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter
                    {
                        TargetViewModel = ProfileParameter.Target.PalsRewards
                    }));
                    break;
                case OfferAction.ACCOUNT_TAB:
                    navAction = () => NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter
                    {
                        TargetViewModel = ProfileParameter.Target.None
                    }));
                    break;
            }

            return () =>
            {
                navAction?.Invoke();
                if (doPostClickEvent && trackClickEventForAction)
                {
                    MixPanelOfferClickEventHelper.PostClickEvent(offer);
                }
            };
        }

        protected Task ShowProductListing(string productId)
        {
            // Always opens product detail with ShownFromCart set to false.
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup
            {
                Id = productId,
                ShownFromCart = false
            });
        }

        protected Task ShowUrl(string url)
        {
            // The URL is opened through a presentation hint, not by navigation.
            return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url));
        }
    }

}
