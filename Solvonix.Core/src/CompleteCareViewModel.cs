/*
 * Drives the pet care tab. It fetches a care response, the curbside status and the pending deep
 * link state, then turns them into a flat list of cell view models for the view to bind, choosing
 * a maintenance, guest or per-pet layout. The selected pet and subcategory live in _currentPets,
 * _currentSubCategory and the two selected index properties. Later taps rebuild only the cells
 * tied to that selection, with separate Android paths (header and gradient edited in place) and
 * iOS paths (a subcategory container swapped in through SetListItems). Cells call back through
 * InvokeCommandRef and CompleteCareActionHandler, which map keys and action types onto lazily
 * created commands and navigation. Messenger subscriptions made in the constructor trigger
 * RefreshData, and ReloadDataAsync returns at once while IsBusy is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = System.Drawing.Color;
using Permission = Plugin.Permissions.Abstractions.Permission;
using Constants = Solvonix.Core.CompleteCareConstants.CommandKey;

namespace Solvonix.Core
{
    public class CompleteCareViewModel : BaseListViewModel
    {
        #region Private Fields

        /// <summary>
        /// _platformService supplies device info, phone calls and barcode scanning; _searchService
        /// turns a scanned barcode into a product search.
        /// </summary>
        private IPlatformService _platformService;
        private ISearchService _searchService;

        /// <summary>
        /// Last fetched response. A guest reload does not fetch, so in that case
        /// BuildListItemsOnReload reads whatever was loaded earlier.
        /// </summary>
        private CompleteCareResponse _completeCareResponse;
        /// <summary>
        /// _currentSubCategory is the subcategory whose cells are shown, and _currentPets is the
        /// selected carousel entry, whose categories _currentCategories exposes. Most cell builders
        /// below read these fields rather than taking arguments.
        /// </summary>
        private CompleteCareSubCategory _currentSubCategory;
        private CompleteCarePet _currentPets;
        private Coordinates _currentLocation;
        private CurbsideStatus _curbsideStatus;
        /// <summary>
        /// Set by the reload; when true, a DeepLinkMessage is published after the list has been
        /// built.
        /// </summary>
        private bool _hasPendingDeepLink;
        /// <summary>
        /// Request saved by UpdateViewForParameter. The next BuildListItemsOnReload that has pet
        /// data reads it and then clears it, so it applies to one build only.
        /// </summary>
        private CompleteCareParameter _parameter;
        /// <summary>
        /// Null when no pet entry is selected or the selected entry has no categories.
        /// </summary>
        private List<CompleteCareCategory> _currentCategories => _currentPets?.CompleteCareCategories;
        private bool _isGuestUserViewVisible = false;
        private bool _isMaintenanceMode;
        /// <summary>
        /// Captured once in the constructor and used to choose between the Android and iOS list
        /// layouts.
        /// </summary>
        private Platform DevicePlatform;
        private Color _backgroundColor;
        /// <summary>
        /// Maps "ActionType:Id" keys to true for item link actions and to false for buttons. It is
        /// cleared and refilled whenever subcategory cells are built, and TrackInteraction reads it
        /// to choose the event tag.
        /// </summary>
        private Dictionary<string, bool> _trackingActionMap = new Dictionary<string, bool>();
        private List<BaseCellViewModel> _carouselItems;
        private BaseBannerCellViewModel _bannerViewModel;
        private bool _hasCurbsideBanner;
        private bool _showCurbsideButton;
        #endregion

        #region Protected Fields

        /// <summary>
        /// Raised after list rebuilds to tell the bound view whether to refresh the carousel and
        /// the subcategory views; exposed read-only through ReloadRequest.
        /// </summary>
        protected MvxInteraction<ComlpeteCareInteractionArgs> reloadRequest = new MvxInteraction<ComlpeteCareInteractionArgs>();


        #endregion

        #region Public Commands

        /// <summary>
        /// Each command below is created on first access and then cached in its backing field, so
        /// bindings and InvokeCommandRef share one instance.
        /// </summary>
        public IMvxCommand<string> ShowCurrentRepeatDeliveryCommand
        {
            get
            {
                return _showCurrentRepeatDeliveryCommand ??
                    (_showCurrentRepeatDeliveryCommand = new MvxAsyncCommand<string>(DoShowCurrentRepeatDelivery));
            }
        }
        private IMvxCommand<string> _showCurrentRepeatDeliveryCommand;

        public IMvxCommand<string> BuyAgainOneTimeCommandCommand
        {
            get
            {
                return _buyAgainOneTimeCommand ?? (_buyAgainOneTimeCommand = new MvxAsyncCommand<string>(DoBuyAgainOneTime));
            }
        }
        private IMvxCommand<string> _buyAgainOneTimeCommand;

        public IMvxCommand<string> ScheduleGroomingCommandCommand
        {
            get
            {
                return _scheduleGroomingCommand ?? (_scheduleGroomingCommand = new MvxAsyncCommand<string>(DoScheduleGrooming));
            }
        }
        private IMvxCommand<string> _scheduleGroomingCommand;
        public IMvxCommand<string> BuyAgainRepeatDeliveryCommand
        {
            get
            {
                return _buyAgainRepeatDeliveryCommand ?? (_buyAgainRepeatDeliveryCommand = new MvxAsyncCommand<string>(DoBuyAgainRepeatDelivery));
            }
        }
        private IMvxCommand<string> _buyAgainRepeatDeliveryCommand;

        /// <summary>
        /// A synchronous MvxCommand, because DoShopCategory returns void rather than the navigation
        /// task.
        /// </summary>
        public IMvxCommand<string> ShopCategoryCommand
        {
            get
            {
                return _shopCategoryCommand ?? (_shopCategoryCommand = new MvxCommand<string>(DoShopCategory));
            }
        }
        private IMvxCommand<string> _shopCategoryCommand;

        public IMvxCommand ShopCommand
        {
            get
            {
                return _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoShop));
            }
        }
        private IMvxCommand _shopCommand;

        public IMvxCommand<string> AddPetProfilePawPlusCommand
        {
            get
            {
                return _addPetProfilePawPlusCommand ?? (_addPetProfilePawPlusCommand = new MvxAsyncCommand<string>(DoAddPetProfilePawPlus));
            }
        }
        private IMvxCommand<string> _addPetProfilePawPlusCommand;

        public IMvxCommand<string> AddPetProfileCarouselCommand
        {
            get
            {
                return _addPetProfileCarouselCommand ?? (_addPetProfileCarouselCommand = new MvxAsyncCommand<string>(DoAddPetProfileCarousel));
            }
        }
        private IMvxCommand<string> _addPetProfileCarouselCommand;

        public IMvxCommand<string> AddPetProfileGuestCommand
        {
            get
            {
                return _addPetProfileGuestCommand ?? (_addPetProfileGuestCommand = new MvxAsyncCommand<string>(DoAddPetProfileGuest));
            }
        }
        private IMvxCommand<string> _addPetProfileGuestCommand;

        public IMvxCommand<string> SetMyStoreCommand
        {
            get
            {
                return _setMyStoreCommand ?? (_setMyStoreCommand = new MvxAsyncCommand<string>(DoSetMyStore));
            }
        }
        private IMvxCommand<string> _setMyStoreCommand;

        public IMvxCommand ShowSearchCommand
        {
            get
            {
                return _showSearchCommand ?? (_showSearchCommand = new MvxAsyncCommand(DoShowSearch));
            }
        }
        private IMvxCommand _showSearchCommand;

        public IMvxCommand ScanBarcodeCommand
        {
            get
            {
                return _scanBarcodeCommand ?? (_scanBarcodeCommand = new MvxAsyncCommand(DoScanBarcodeAsync));
            }
        }
        private IMvxCommand _scanBarcodeCommand;

        /// <summary>
        /// Receives the pet index as a string, which DoConfigureListForPetChange parses.
        /// </summary>
        public IMvxCommand<string> SetProductsForPetCommand
        {
            get
            {
                return _setProductsForPetCommand ?? (_setProductsForPetCommand = new MvxCommand<string>(DoConfigureListForPetChange));
            }
        }

        private IMvxCommand<string> _setProductsForPetCommand;

        public IMvxCommand ShowCurbsideCommand
        {
            get
            {
                return _showCurbsideCommand ?? (_showCurbsideCommand = new MvxAsyncCommand(DoShowCurbsideAsync));
            }
        }
        private IMvxCommand _showCurbsideCommand;
        #endregion

        #region Public Properties
        public IMvxInteraction<ComlpeteCareInteractionArgs> ReloadRequest => reloadRequest;
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { SetProperty(ref _backgroundColor, value); }
        }

        public bool IsGuestUserViewVisible
        {
            get { return _isGuestUserViewVisible; }
            set { SetProperty(ref _isGuestUserViewVisible, value); }
        }

        public bool IsMaintenanceMode
        {
            get { return _isMaintenanceMode; }
            // The background switches with the mode: white in maintenance mode, the care
            // background otherwise. It is set before the flag's own change notification.
            set
            {
                BackgroundColor = value ? Colors.White : Colors.CompleteCareBackground;
                SetProperty(ref _isMaintenanceMode, value);
            }
        }

        private bool _isShowingFeedbackPrompt;
        public bool IsShowingFeedbackPrompt
        {
            get { return _isShowingFeedbackPrompt; }
            set { SetProperty(ref _isShowingFeedbackPrompt, value); }
        }

        public BaseBannerCellViewModel BannerViewModel
        {
            get { return _bannerViewModel; }
            set { SetProperty(ref _bannerViewModel, value); }
        }

        public bool HasCurbsideBanner
        {
            get { return _hasCurbsideBanner; }
            set { SetProperty(ref _hasCurbsideBanner, value); }
        }

        public bool ShowCurbsideButton
        {
            get { return _showCurbsideButton; }
            set
            {
                SetProperty(ref _showCurbsideButton, value);
            }
        }

        /// <summary>
        /// Plain auto-properties with no change notification; BuildListItemsOnReload resets both to
        /// 0 once its cells are built.
        /// </summary>
        public int SelectedPetCellIndex { get; set; }

        public int SelectedSubCategoryIndex { get; set; }
        public bool IsSetupCompleted { get; set; }
        public override bool SupportPullRefresh => true;
        #endregion

        #region Constructor

        /// <summary>
        /// Every subscribed message triggers a reload, and only the store message filters by event
        /// type. ListItems is created empty here; later builds either replace its content through
        /// SetListItems or edit it in place.
        /// </summary>
        public CompleteCareViewModel(IAggregatedServices aggregatedServices, IPlatformService platformService, ISearchService searchService) : base(aggregatedServices)
        {
            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthenticatedStatusChanged);
            SubscribeForMessage<UserChangedMessage>(OnUserChanged);
            SubscribeForMessage<MyPetListNeedsRefresh>(OnPetListChanged);
            SubscribeForMessage<CheckoutCompleteMessage>(OnCheckoutCompleted);
            SubscribeForMessage<PetUpdatedMessage>(OnPetUpdated);
            SubscribeForMessage<MyStoreStoreMessage>(OnStoreChanged);
            SubscribeForMessage<MyPetChanged>(OnPetChanged);
            SubscribeForMessage<CareItemDismissedMessage>(OnCareItemDismissed);
            SubscribeForMessage<FoodClubEnrolledMessage>(OnFoodClubEnrolled);

            _platformService = platformService;
            _searchService = searchService;
            ListItems = new MvxObservableCollection<BaseCellViewModel>();

            DevicePlatform = platformService.GetDeviceInfo().Platform;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Declared async void because it overrides a void lifecycle hook. Any stored push
        /// notification payload is handled before the first refresh. IsSetupCompleted becomes true
        /// only after that refresh, so the first reload always rechecks the login state.
        /// </summary>
        public override async void ViewCreated()
        {
            base.ViewCreated();
            BackgroundColor = Colors.CompleteCareBackground;

            // check for push tap case
            if (Settings.PushNotificationJsonData != null)
            {
                await PushNotificationService.OnOpened(Settings.PushNotificationJsonData);
            }

            await RefreshData();
            IsSetupCompleted = true;
        }
        #endregion

        /// <summary>
        /// Ignored for null input or while the guest view is showing. The parameter is stored
        /// before the busy check, so a request that arrives during a reload is applied when that
        /// reload builds its list, because BuildListItemsOnReload reads _parameter at that point.
        /// </summary>
        public void UpdateViewForParameter(CompleteCareParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            if (IsGuestUserViewVisible)
            {
                return;
            }

            this._parameter = parameter;

            if (IsBusy)
            {
                return;
            }

            // Not awaited; this method returns while the reload continues.
            RefreshData();
        }

        #region Methods
        /// <summary>
        /// Base and pull-to-refresh entry point; it passes no predicate and, through RefreshData,
        /// no dependent task.
        /// </summary>
        protected override Task ReloadDataAsync()
        {
            return RefreshData();
        }

        /// <summary>
        /// Runs the reload when no predicate is given or when the predicate returns true; otherwise
        /// it returns an already completed task. OnStoreChanged is the only caller that passes a
        /// predicate.
        /// </summary>
        private Task RefreshData(Func<bool> predicate = null)
        {
            if (predicate == null || (predicate != null && predicate.Invoke()))
            {
                return ReloadDataAsync(null);
            }
            return Task.FromResult(0);
        }
        /// <summary>
        /// Reloads everything behind the tab. The location comes first and is passed to the care
        /// request. dependantTask lets a caller hold back list building until its own server call
        /// ends, which is how DoDismissSubcategoryAlert uses it.
        /// </summary>
        protected override async Task ReloadDataAsync(Task dependantTask)
        {
            if (IsBusy)
                return;
            // Both the feedback prompt and the pet selection are reset before the first await.
            IsShowingFeedbackPrompt = false;
            SelectedPetCellIndex = 0;
            // The location is requested with both flags true and is fetched even when the user
            // turns out to be a guest.
            _currentLocation = await LocationService.GetCurrentLocationAsync(true, true);
            await GetFromApi(async () =>
            {
                // Login is rechecked only on pull refresh or before the first setup completes;
                // otherwise the known login state is used as it stands.
                if (IsRefreshing || !IsSetupCompleted)
                {
                    await AccountService.CheckUserLoggedInAsync(false);
                }
                if (AccountService.IsUserLoggedIn)
                {
                    await AccountService.GetUserAccountAsync(false, false);
                }

                // Guests skip every API call below; their list is rebuilt from what is already
                // known (the guest cell, or maintenance mode).
                IsGuestUserViewVisible = !AccountService.IsUserLoggedIn;

                if (!IsGuestUserViewVisible)
                {
                    // The three requests start here and run concurrently. dependantTask, when
                    // given, is awaited after they start but before any of their results is read.
                    var completeCareTask = CompleteCareService.GetCompleteResponseAsync(_currentLocation);
                    var curbsideTask = AccountService.GetCurbsideStatusAsync();
                    var deepLinkTask = UrlRoutingService.HasPendingDeepLink();
                    var apiTasks = new List<Task>()
                    {
                        completeCareTask,
                        curbsideTask,
                        deepLinkTask
                    };
                    if (dependantTask != null)
                    {
                        await dependantTask;
                    }
                    // ContinueWith returns a Task<Task>; Unwrap awaits the inner task too, so
                    // assigning the fields and rebuilding the list finish before GetFromApi does.
                    // When this continuation runs, all three tasks have already completed, so the
                    // awaits inside it return at once.
                    await Task.WhenAll(apiTasks).ContinueWith(async t =>
                    {
                        // If any fetch faulted, awaiting that task here rethrows, so the fields
                        // after it stay unchanged and the list is not rebuilt.
                        if (completeCareTask != null)
                        {
                            _completeCareResponse = await completeCareTask;
                        }
                        if (curbsideTask != null)
                        {
                            _curbsideStatus = await curbsideTask;
                        }
                        if (deepLinkTask != null)
                        {
                            _hasPendingDeepLink = await deepLinkTask;
                        }
                        // List building changes the bound collection, so it runs on the main
                        // thread.
                        await InvokeOnMainThreadAsync(BuildListItemsOnReload);
                    }).Unwrap();
                }
                else
                {
                    await InvokeOnMainThreadAsync(BuildListItemsOnReload);
                }
            });
        }

        /// <summary>
        /// Chooses the layout. Maintenance mode wins whenever the last response has a non-blank
        /// maintenance message, even for guests. A logged-in user with pet entries gets the
        /// carousel and subcategory cells, and every other case gets the single guest cell. After
        /// any layout it publishes a pending deep link, resets both selection indexes and raises
        /// reloadRequest for the carousel and the subcategories.
        /// </summary>
        private void BuildListItemsOnReload()
        {
            var maintenanceMsg = _completeCareResponse?.MaintenanceMessage;
            IsMaintenanceMode = !string.IsNullOrWhiteSpace(maintenanceMsg);
            if (IsMaintenanceMode || !IsGuestUserViewVisible)
            {
                if (IsMaintenanceMode)
                {
                    var items = new List<BaseCellViewModel>();
                    var curbsideBanner = GetCurbsideBanner();
                    if (curbsideBanner != null)
                    {
                        items.Add(curbsideBanner);
                        ShowCurbsideButton = true;
                    }

                    // The maintenance cell receives the shop, search and barcode scan actions; no
                    // carousel or subcategory cells are added in this mode.
                    items.Add(new CompleteCareMaintenanceModeCellViewModel(maintenanceMsg, null, ShopCommand, DoShowSearch, DoScanBarcodeAsync));

                    SetListItems(items, false, false);
                }
                else if (_completeCareResponse?.CompleteCarePets != null)
                {
                    // Without a parameter, the first pet entry and the first subcategory of its
                    // first category are selected.
                    if (_parameter == null)
                    {
                        _currentPets = _completeCareResponse?.CompleteCarePets?.FirstOrDefault();
                        _currentSubCategory = _currentPets?.CompleteCareCategories?.FirstOrDefault()?.CompleteCareSubCategories?.FirstOrDefault();
                        SelectedSubCategoryIndex = 0;
                        SelectedPetCellIndex = 0;
                    }
                    else
                    {
                        // load category based on pet type
                        var pet = _completeCareResponse.CompleteCarePets.FirstOrDefault(p => p.PetType.ToLower() == _parameter.PetId.ToLower());
                        // PetType is matched to _parameter.PetId case-insensitively through
                        // ToLower. If no entry matches, the previous pet and subcategory stay
                        // selected, yet the parameter is still cleared below.
                        if (pet != null)
                        {
                            _currentPets = pet;
                            SelectedPetCellIndex = _completeCareResponse.CompleteCarePets.IndexOf(_currentPets);
                            // Searches every category of the pet for the requested subcategory id.
                            // It is null when nothing matches, and then the index block below is
                            // skipped.
                            _currentSubCategory = _currentPets.CompleteCareCategories.SelectMany(x => x.CompleteCareSubCategories.Where(y => y.Id == _parameter.SubCategoryId)).FirstOrDefault();
                            if (_currentCategories.Where(x => x.CompleteCareSubCategories.Contains(_currentSubCategory)).FirstOrDefault() != null)
                            {
                                // The index counts each earlier category's subcategories plus one
                                // slot for the vertical rule that AddIosSubCategoryListContainer
                                // places between categories. Example: with categories holding 3
                                // and 2 subcategories and the second one of the latter as target,
                                // the first category adds 3+1 = 4, and the match adds 1, giving 5.
                                // That is the target's position in A0 A1 A2 rule B0 B1.
                                int selectedIndex = 0;
                                // find subcat's index within ViewPager (categories view)
                                foreach (var category in _currentCategories)
                                {
                                    if (category.CompleteCareSubCategories.Contains(_currentSubCategory))
                                    {
                                        // In the matching category, the subcategory's own index is
                                        // added and the loop stops.
                                        selectedIndex += category.CompleteCareSubCategories.IndexOf(_currentSubCategory);
                                        break;
                                    }
                                    else
                                    {
                                        selectedIndex += category.CompleteCareSubCategories.Count + 1;
                                    }
                                }
                                SelectedSubCategoryIndex = selectedIndex;
                            }

                        }
                        _parameter = null;
                    }

                    var items = new List<BaseCellViewModel>();

                    var curbsideBanner = GetCurbsideBanner();
                    if (curbsideBanner != null)
                    {
                        items.Add(curbsideBanner);
                        ShowCurbsideButton = true;
                    }

                    // Cell order is the optional banner, the carousel, then either the Android
                    // header and gradient or the iOS subcategory container, then the subcategory's
                    // reminder, food club, item and button cells.
                    SetupCarouselItems(items);

                    if (DevicePlatform == Platform.Android)
                    {
                        AddSubCategoryHeaderAndGradient(items);
                    }
                    else
                    {
                        AddIosSubCategoryListContainer(items, false, SelectedSubCategoryIndex);
                    }

                    UpdateSubCategoryAndCareItems(_currentSubCategory, items);
                    SetListItems(items, false, true);
                }
                else
                {
                    // Reached when the user is logged in but there is no response or it has no pet
                    // entries.
                    SetListItems(new List<BaseCellViewModel> { new CompleteCareGuestCellViewModel() }, false, true);
                }
            }
            else
            {
                SetListItems(new List<BaseCellViewModel> { new CompleteCareGuestCellViewModel() }, false, true);
            }

            if (_hasPendingDeepLink)
            {
                Messenger.Publish(new DeepLinkMessage(this, true));
            }
            // Reset only after the cells above have used the indexes, so the next reload starts
            // from the first pet and subcategory unless a new parameter arrives.
            SelectedPetCellIndex = 0;
            SelectedSubCategoryIndex = 0;
            reloadRequest.Raise(new ComlpeteCareInteractionArgs { RefreshCarousel = true, RefreshSubCategories = true });
        }


        /// <summary>
        /// Called on iOS after a subcategory tap. It copies the current cells, drops those tagged
        /// as subcategory dependent, appends a fresh subcategory container and the new
        /// subcategory's cells, then replaces the list. Cells without that tag stay as they are,
        /// and a null subCategory leaves the list unchanged.
        /// </summary>
        private void ConfigureListForSubCategoryChange(CompleteCareSubCategory subCategory, int selectedSubCategoryIndex = 0)
        {
            if (subCategory == null)
            {
                return;
            }
            var items = new List<BaseCellViewModel>();

            if (ListItems != null)
            {
                items.AddRange(ListItems);
            }
            // remove all sub category specific items
            items.RemoveAll(l => l.Tag == NavigationConstants.SubCategoryDependentItemTag);
            AddIosSubCategoryListContainer(items, false, selectedSubCategoryIndex);
            UpdateSubCategoryAndCareItems(subCategory, items);
            SetListItems(items, false, false);
        }

        /// <summary>
        /// In-place variant used by the Android tap path. It edits ListItems directly, updating the
        /// existing header and gradient cells for the new subcategory and appending reminder, food
        /// club, item, view more and button cells after whatever cells remain.
        /// </summary>
        private void UpdateSubCategoryAndCareItems()
        {
            _trackingActionMap.Clear();
            if (_currentSubCategory == null)
            {
                return;
            }
            var subCategoryCell = ListItems.OfType<CompleteCareSubcategoryHeaderCellViewModel>().FirstOrDefault();
            if (subCategoryCell != null && _currentSubCategory != null)
            {
                subCategoryCell.Id = _currentSubCategory.Id;
                subCategoryCell.Title = _currentSubCategory.Name;
                subCategoryCell.DismissVisible = _currentSubCategory.HasAlert;
                subCategoryCell.SetLastTransactionDate(_currentSubCategory);
                subCategoryCell.AccessibilityText = $"{_currentSubCategory.Name} header";

                var gradientViewModel = ListItems.OfType<CompleteCareGradientCellViewModel>().FirstOrDefault();
                if (gradientViewModel != null && _currentSubCategory != null)
                {
                    var gradientColors = GetGradientColors();
                    gradientViewModel.StartColor = gradientColors.Item1;
                    gradientViewModel.CenterColor = gradientColors.Item2;
                    gradientViewModel.EndColor = gradientColors.Item3;
                }
            }

            // An existing reminder cell is reused by changing its text; a new one is appended only
            // when none is present.
            if (!string.IsNullOrEmpty(_currentSubCategory.CareReminderText))
            {
                var careReminder = ListItems.OfType<CompleteCareAlertCellViewModel>().FirstOrDefault();
                if (careReminder != null)
                {
                    careReminder.AlertText = _currentSubCategory.CareReminderText;
                }
                else
                {
                    ListItems.Add(new CompleteCareAlertCellViewModel(_currentSubCategory.CareReminderText));
                }
            }

            if (_currentSubCategory.FoodClubSummary != null)
            {
                // Add Food Club Cell above the item list if it exists
                ListItems.Add(new FoodClubSummaryCellViewModel(_currentSubCategory.FoodClubSummary)
                { ParentViewName = NavigationConstants.PetsTab });
            }

            // At most two item cells are built here, and three or more items add a view more cell
            // after them so DoShowMoreItems can add the rest. Example: 5 items give cells numbered
            // 1 and 2 plus view more, while 2 items give two cells and no view more.
            if (_currentSubCategory.CompleteCareItems?.Count > 0)
            {
                var items = _currentSubCategory.CompleteCareItems;
                var numberItems = items.Count;
                var numberOfItemsToAdd = numberItems > 2 ? 2 : numberItems;
                for (int i = 0; i < numberOfItemsToAdd; i++)
                {
                    var linkActionType = items[i].ActionLinkActionType;
                    var linkId = items[i].ActionLinkId;
                    // Item links are recorded as true. Buttons are recorded later and only when
                    // their key is absent, so a button that shares an item's action type and id is
                    // tracked as a link click.
                    if (!_trackingActionMap.ContainsKey(linkActionType.ToString() + ":" + linkId))
                    {
                        _trackingActionMap.Add(linkActionType.ToString() + ":" + linkId, true);
                    }
                    // create action to avoid creating new actions when items are reloaded (touch event listeners)
                    Action action = new Action(() => CompleteCareActionHandler(linkActionType, linkId));
                    // A subcategory named "grooming", in any letter case, gets grooming detail
                    // cells instead of product cells.
                    if (_currentSubCategory.Name?.ToLower() != "grooming")
                    {
                        // The position shown is i + 1. GetTotalNumberOfItems reads the total from
                        // _currentSubCategory each time a cell calls it.
                        ListItems.Add(new CompleteCareProductItemCellViewModel(items[i], action, i + 1, GetTotalNumberOfItems, _currentSubCategory.Name));
                    }
                    else // for grooming cc item only
                    {
                        ListItems.Add(new CompleteCareGroomingDetailsCellViewModel(items[i], action, i + 1, GetTotalNumberOfItems, _currentSubCategory.Name));
                    }
                }
                if (numberItems > 2) // add view more if there are more than 2 items
                {
                    ListItems.Add(new CompleteCareViewMoreCellViewModel(DoShowMoreItems));
                }
            }
            else if (!string.IsNullOrEmpty(_currentSubCategory?.Description))
            {
                // The description cell appears only when the subcategory has no items.
                ListItems.Add(new CompleteCareDescriptionCellViewModel(_currentSubCategory.Description));
            }

            // Button cells appear only for action types other than NONE, and buttons are entered
            // in the map as false, which gives button click events.
            if (_currentSubCategory != null && _currentSubCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE)
            {
                ListItems.Add(new CompleteCareButtonCellViewModel(_currentSubCategory.Button1Text, _currentSubCategory.Button1CalloutText, false, () => CompleteCareActionHandler(_currentSubCategory.Button1ActionType, _currentSubCategory.Button1ActionId)));
                if (!_trackingActionMap.ContainsKey(_currentSubCategory.Button1ActionType.ToString() + ":" + _currentSubCategory.Button1ActionId))
                {
                    _trackingActionMap.Add(_currentSubCategory.Button1ActionType.ToString() + ":" + _currentSubCategory.Button1ActionId, false);
                }
            }

            if (_currentSubCategory != null && _currentSubCategory.Button2ActionType != CompleteCareButtonActionTypes.NONE)
            {
                // The callout shows on the second button only when a first button also exists.
                var showCalloutText = _currentSubCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE;
                ListItems.Add(new CompleteCareButtonCellViewModel(_currentSubCategory.Button2Text, _currentSubCategory.Button1CalloutText, showCalloutText, () => CompleteCareActionHandler(_currentSubCategory.Button2ActionType, _currentSubCategory.Button2ActionId)));
                if (!_trackingActionMap.ContainsKey(_currentSubCategory.Button2ActionType.ToString() + ":" + _currentSubCategory.Button2ActionId))
                {
                    _trackingActionMap.Add(_currentSubCategory.Button2ActionType.ToString() + ":" + _currentSubCategory.Button2ActionId, false);
                }
            }
        }

        /// <summary>
        /// List-based variant used while building a new list. It fills listItems in the same order
        /// as the in-place variant, and callers then pass the list to SetListItems. The header and
        /// gradient are updated from _currentSubCategory while every other cell uses the
        /// subCategory argument; all callers pass the current subcategory, so the two agree.
        /// </summary>
        private void UpdateSubCategoryAndCareItems(CompleteCareSubCategory subCategory, List<BaseCellViewModel> listItems)
        {
            _trackingActionMap.Clear();
            if (subCategory == null)
            {
                return;
            }
            // No header or gradient cell is built on iOS, so on that platform this block finds
            // nothing to update.
            var subCategoryCell = listItems.OfType<CompleteCareSubcategoryHeaderCellViewModel>().FirstOrDefault();
            if (subCategoryCell != null && _currentSubCategory != null)
            {
                subCategoryCell.Id = _currentSubCategory.Id;
                subCategoryCell.Title = _currentSubCategory.Name;
                subCategoryCell.DismissVisible = _currentSubCategory.HasAlert;
                subCategoryCell.SetLastTransactionDate(_currentSubCategory);
                subCategoryCell.AccessibilityText = $"{_currentSubCategory.Name} header";

                var gradientViewModel = listItems.OfType<CompleteCareGradientCellViewModel>().FirstOrDefault();
                if (gradientViewModel != null && _currentSubCategory != null)
                {
                    var gradientColors = GetGradientColors();
                    gradientViewModel.StartColor = gradientColors.Item1;
                    gradientViewModel.CenterColor = gradientColors.Item2;
                    gradientViewModel.EndColor = gradientColors.Item3;
                }
            }

            if (!string.IsNullOrEmpty(subCategory.CareReminderText))
            {
                var careReminder = listItems.OfType<CompleteCareAlertCellViewModel>().FirstOrDefault();
                if (careReminder != null)
                {
                    careReminder.AlertText = subCategory.CareReminderText;
                }
                else
                {
                    listItems.Add(new CompleteCareAlertCellViewModel(subCategory.CareReminderText));
                }
            }

            if (subCategory.FoodClubSummary != null && subCategory.FoodClubSummary != null)
            {
                // Add Food Club Cell above the item list if it exists
                listItems.Add(new FoodClubSummaryCellViewModel(subCategory.FoodClubSummary)
                { ParentViewName = NavigationConstants.PetsTab });
            }

            if (subCategory.CompleteCareItems?.Count > 0)
            {
                var items = subCategory.CompleteCareItems;
                var numberItems = items.Count;
                var numberOfItemsToAdd = numberItems > 2 ? 2 : numberItems;
                for (int i = 0; i < numberOfItemsToAdd; i++)
                {
                    var linkActionType = items[i].ActionLinkActionType;
                    var linkId = items[i].ActionLinkId;
                    if (!_trackingActionMap.ContainsKey(linkActionType.ToString() + ":" + linkId))
                    {
                        _trackingActionMap.Add(linkActionType.ToString() + ":" + linkId, true);
                    }
                    // create action to avoid creating new actions when items are reloaded (touch event listeners)
                    Action action = new Action(() => CompleteCareActionHandler(linkActionType, linkId));
                    if (subCategory.Name?.ToLower() != "grooming")
                    {
                        listItems.Add(new CompleteCareProductItemCellViewModel(items[i], action, i + 1, GetTotalNumberOfItems, subCategory.Name));
                    }
                    else // for grooming cc item only
                    {
                        listItems.Add(new CompleteCareGroomingDetailsCellViewModel(items[i], action, i + 1, GetTotalNumberOfItems, subCategory.Name));
                    }
                }
                if (numberItems > 2) // add view more if there are more than 2 items
                {
                    listItems.Add(new CompleteCareViewMoreCellViewModel(DoShowMoreItems));
                }
            }
            else if (!string.IsNullOrEmpty(subCategory?.Description))
            {
                listItems.Add(new CompleteCareDescriptionCellViewModel(subCategory.Description));
            }

            if (subCategory != null && subCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE)
            {
                listItems.Add(new CompleteCareButtonCellViewModel(subCategory.Button1Text, subCategory.Button1CalloutText, false, () => CompleteCareActionHandler(subCategory.Button1ActionType, subCategory.Button1ActionId)));
                if (!_trackingActionMap.ContainsKey(subCategory.Button1ActionType.ToString() + ":" + subCategory.Button1ActionId))
                {
                    _trackingActionMap.Add(subCategory.Button1ActionType.ToString() + ":" + subCategory.Button1ActionId, false);
                }
            }

            if (subCategory != null && subCategory.Button2ActionType != CompleteCareButtonActionTypes.NONE)
            {
                var showCalloutText = subCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE;
                listItems.Add(new CompleteCareButtonCellViewModel(subCategory.Button2Text, subCategory.Button1CalloutText, showCalloutText, () => CompleteCareActionHandler(subCategory.Button2ActionType, subCategory.Button2ActionId)));
                if (!_trackingActionMap.ContainsKey(subCategory.Button2ActionType.ToString() + ":" + subCategory.Button2ActionId))
                {
                    _trackingActionMap.Add(subCategory.Button2ActionType.ToString() + ":" + subCategory.Button2ActionId, false);
                }
            }
        }

        /// <summary>
        /// Builds the iOS subcategory strip as one flat list, or returns null on other platforms or
        /// when there are no categories or subcategories. Each category forms a section: a vertical
        /// rule precedes every category except the first, followed by its subcategory cells, the
        /// first of which carries the category title. With isReload true, the container is returned
        /// without being added to items.
        /// </summary>
        private CompleteCareSubCatItemsCellViewModel AddIosSubCategoryListContainer(List<BaseCellViewModel> items, bool isReload = false, int selectedIndex = 0)
        {
            CompleteCareSubCatItemsCellViewModel listContainer = null;

            if (DevicePlatform == Platform.iOS)
            {
                if (_currentCategories?.Count > 0)
                {
                    var subcategories = _currentCategories?.SelectMany(c => c.CompleteCareSubCategories.Select(s => new CompleteCareSubCategoryCellViewModel(s, _currentSubCategory == s, c.Name))).ToList();
                    if (subcategories?.Count > 0)
                    {
                        var subcategoryContainer = new List<BaseCellViewModel>();
                        var addVerticalRule = false;

                        // Example: categories holding 2, 0 and 1 subcategories give s0, s1,
                        // rule(0), rule(1), s2, with s2 in section 2. An empty category still adds
                        // its rule. These positions match the count done in
                        // BuildListItemsOnReload.
                        int sectionIndex = 0;
                        int numberOfSections = _currentCategories.Count;
                        foreach (var category in _currentCategories)
                        {
                            List<CompleteCareSubCategoryCellViewModel> subCategoriesViewModels = new List<CompleteCareSubCategoryCellViewModel>();
                            if (addVerticalRule)
                            {
                                subcategoryContainer.Add(new CompleteCareVerticalRuleCellViewModel(sectionIndex - 1));
                            }

                            foreach (var subCategory in category.CompleteCareSubCategories)
                            {
                                var subCategoryViewModel = new CompleteCareSubCategoryCellViewModel(subCategory, _currentSubCategory == subCategory, category.Name);
                                subCategoryViewModel.SectionIndex = sectionIndex;
                                subCategoriesViewModels.Add(subCategoryViewModel);
                            }

                            if (subCategoriesViewModels.Count > 0)
                            {
                                subCategoriesViewModels[0].CategoryTitle = category.Name;
                                subcategoryContainer.AddRange(subCategoriesViewModels);
                            }
                            addVerticalRule = true;
                            sectionIndex++;
                        }

                        // Selection and alert dismissal inside the container call back into
                        // SubCategorySelected and DoDismissSubcategoryAlert.
                        listContainer = new CompleteCareSubCatItemsCellViewModel(subcategoryContainer, SubCategorySelected, DoDismissSubcategoryAlert, SelectedSubCategoryIndex);
                        if (!isReload)
                        {
                            items.Add(listContainer);
                        }
                    }
                }
            }

            return listContainer;
        }

        /// <summary>
        /// Android only: appends the header for the current subcategory, whose dismiss action calls
        /// DoDismissSubcategoryAlert, and then a gradient cell coloured by GetGradientColors.
        /// </summary>
        private void AddSubCategoryHeaderAndGradient(IList<BaseCellViewModel> items)
        {
            items.Add(new CompleteCareSubcategoryHeaderCellViewModel(_currentSubCategory,
                DoDismissSubcategoryAlert));
            var gradientColors = GetGradientColors();
            var startColor = gradientColors.Item1;
            var centerColor = gradientColors.Item2;
            var endColor = gradientColors.Item3;
            items.Add(new CompleteCareGradientCellViewModel(startColor, centerColor, endColor));
        }

        /// <summary>
        /// Picks one of three fixed colour sets. An alert takes precedence over a thumbnail
        /// background, and when neither applies all three stops are equal, so the gradient is flat.
        /// Requires _currentSubCategory to be non-null.
        /// </summary>
        private Tuple<Color, Color, Color> GetGradientColors()
        {
            Color startColor, centerColor, endColor;

            if (_currentSubCategory.HasAlert)
            {
                startColor = Color.FromArgb(238, 53, 36);
                centerColor = Color.FromArgb(242, 106, 77);
                endColor = Color.FromArgb(239, 175, 96);
            }
            else if (_currentSubCategory.ThumbnailHasBackground)
            {
                startColor = Color.FromArgb(31, 181, 236);
                centerColor = Color.FromArgb(71, 192, 201);
                endColor = Color.FromArgb(148, 211, 122);
            }
            else
            {
                startColor = Color.FromArgb(204, 204, 204);
                centerColor = Color.FromArgb(204, 204, 204);
                endColor = Color.FromArgb(204, 204, 204);
            }

            return new Tuple<Color, Color, Color>(startColor, centerColor, endColor);
        }

        /// <summary>
        /// The carousel cell combines the pet cells with the selected pet's category cells and
        /// receives InvokeCommandRef plus the search and scan actions.
        /// </summary>
        private void SetupCarouselItems(List<BaseCellViewModel> items)
        {
            items.Add(new CompleteCareCarouselCellViewModel(GetCarouselItems(), GetCategoryItems(), InvokeCommandRef, DoShowSearch, DoScanBarcodeAsync, null));
        }

        /// <summary>
        /// Builds one category cell per category of the selected pet, with a vertical rule cell
        /// between neighbours but none after the last; the list is empty when there is no pet or no
        /// categories.
        /// </summary>
        private List<BaseCellViewModel> GetCategoryItems()
        {
            List<BaseCellViewModel> items = new List<BaseCellViewModel>();
            if (_currentPets?.CompleteCareCategories == null)
            {
                return items;
            }

            foreach (CompleteCareCategory c in _currentPets.CompleteCareCategories)
            {
                items.Add(new CompleteCareCategoriesCellViewModel(c, _currentSubCategory,
                    SubCategorySelected));
                if (c != _currentPets.CompleteCareCategories.Last())
                {
                    items.Add(new CompleteCareVerticalRuleCellViewModel(0));
                }
            }

            return items;
        }

        /// <summary>
        /// Handles a subcategory tap, and obj must be non-null because Equals is called on it. A
        /// repeated tap on the current subcategory does nothing. Selection flags are updated in the
        /// iOS container when one is present, otherwise in the carousel's category cells; then the
        /// tap is tracked and the dependent cells are rebuilt for the platform.
        /// </summary>
        private void SubCategorySelected(CompleteCareSubCategory obj)
        {
            if (obj.Equals(_currentSubCategory))
            {
                return;
            }
            _currentSubCategory = obj;

            var listContainer = ListItems.OfType<CompleteCareSubCatItemsCellViewModel>().FirstOrDefault();
            if (listContainer != null)
            {
                if (listContainer?.ListItems != null)
                {
                    for (int index = 0; index < (listContainer.ListItems.Count); index++)
                    {
                        if (listContainer.ListItems[index] is CompleteCareSubCategoryCellViewModel subCategoryItem)
                        {
                            subCategoryItem.IsSelected = subCategoryItem.SubCategory == _currentSubCategory;
                            if (subCategoryItem.IsSelected)
                            {
                                // The index counts every cell in the container, vertical rules
                                // included, which is the same numbering BuildListItemsOnReload
                                // uses.
                                SelectedSubCategoryIndex = index;
                            }
                        }
                    }
                }
            }
            else
            {
                var carouselCells = ListItems.OfType<CompleteCareCarouselCellViewModel>();
                foreach (var item in carouselCells)
                {
                    foreach (var cell in item.CategoryListItems)
                    {
                        if (cell is CompleteCareCategoriesCellViewModel cellTemp)
                        {
                            var subCategoryItems = cellTemp.SubCategoryItems;
                            for (int index = 0; index < subCategoryItems.Count; index++)
                            {
                                var subCategoryItem = subCategoryItems[index] as CompleteCareSubCategoryCellViewModel;
                                subCategoryItem.IsSelected = subCategoryItem.SubCategory == _currentSubCategory;
                                if (subCategoryItem.IsSelected)
                                {
                                    // Here the index is the position within one category's own
                                    // subcategory cells, not a position across categories.
                                    SelectedSubCategoryIndex = index;
                                }
                            }
                        }
                    }
                }
            }
            TrackSubCatInteraction();
            // The platform is read from Xamarin.Essentials here, not from DevicePlatform. iOS
            // rebuilds through a copied list, while Android edits ListItems in place below.
            if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.iOS)
            {
                ConfigureListForSubCategoryChange(_currentSubCategory, SelectedSubCategoryIndex);
                return;
            }

            // Walks backwards so that RemoveAt does not shift the indexes still to be visited.
            for (int i = ListItems.Count - 1; i >= 0; i--)
            {
                if (ListItems[i].Tag == NavigationConstants.SubCategoryDependentItemTag)
                {
                    ListItems.RemoveAt(i);
                }
            }
            UpdateSubCategoryAndCareItems();
        }

        /// <summary>
        /// Evaluated on each call, so cells see the item count of whichever subcategory is current
        /// at that moment, or 0 when there is none.
        /// </summary>
        Func<int> GetTotalNumberOfItems => () => _currentSubCategory?.CompleteCareItems?.Count ?? 0;

        /// <summary>
        /// Used by the Android pet-change path. Unlike the subcategory builders it adds no reminder
        /// or food club cell, and only product links, not grooming ones, enter the tracking map. It
        /// adds cells for the first two items and, on reaching a third, a view more cell before it
        /// stops.
        /// </summary>
        private void AddCompleteCareItemsCells()
        {
            if (_currentSubCategory?.CompleteCareItems?.Any() == true)
            {
                _trackingActionMap.Clear();
                foreach (var item in _currentSubCategory.CompleteCareItems)
                {
                    var index = _currentSubCategory.CompleteCareItems.IndexOf(item);
                    if (index < 2)
                    {
                        // Add after Food Club Cell above the item list if it exists
                        if (_currentSubCategory.Name?.ToLower() != "grooming")
                        {
                            ListItems.Add(new CompleteCareProductItemCellViewModel(item, () => CompleteCareActionHandler(item.ActionLinkActionType, item.ActionLinkId), index + 1, GetTotalNumberOfItems, _currentSubCategory.Name)
                            {
                            });
                            if (!_trackingActionMap.ContainsKey(item.ActionLinkActionType.ToString() + ":" + item.ActionLinkId))
                            {
                                _trackingActionMap.Add(item.ActionLinkActionType.ToString() + ":" + item.ActionLinkId, true);
                            }
                        }
                        else
                        {
                            ListItems.Add(new CompleteCareGroomingDetailsCellViewModel(item, () => CompleteCareActionHandler(item.ActionLinkActionType, item.ActionLinkId), index + 1, GetTotalNumberOfItems, _currentSubCategory.Name));
                        }
                    }
                    else
                    {
                        ListItems.Add(new CompleteCareViewMoreCellViewModel(DoShowMoreItems));
                        break;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(_currentSubCategory?.Description))
            {
                ListItems.Add(new CompleteCareDescriptionCellViewModel(_currentSubCategory.Description));
            }

            if (_currentSubCategory != null && _currentSubCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE)
            {
                ListItems.Add(new CompleteCareButtonCellViewModel(_currentSubCategory.Button1Text, _currentSubCategory.Button1CalloutText, false, () => CompleteCareActionHandler(_currentSubCategory.Button1ActionType, _currentSubCategory.Button1ActionId)));
                if (!_trackingActionMap.ContainsKey(_currentSubCategory.Button1ActionType.ToString() + ":" + _currentSubCategory.Button1ActionId))
                {
                    _trackingActionMap.Add(_currentSubCategory.Button1ActionType.ToString() + ":" + _currentSubCategory.Button1ActionId, false);
                }
            }

            if (_currentSubCategory != null && _currentSubCategory.Button2ActionType != CompleteCareButtonActionTypes.NONE)
            {
                var showCalloutText = _currentSubCategory.Button1ActionType != CompleteCareButtonActionTypes.NONE;
                ListItems.Add(new CompleteCareButtonCellViewModel(_currentSubCategory.Button2Text, _currentSubCategory.Button1CalloutText, showCalloutText, () => CompleteCareActionHandler(_currentSubCategory.Button2ActionType, _currentSubCategory.Button2ActionId)));
                if (!_trackingActionMap.ContainsKey(_currentSubCategory.Button2ActionType.ToString() + ":" + _currentSubCategory.Button2ActionId))
                {
                    _trackingActionMap.Add(_currentSubCategory.Button2ActionType.ToString() + ":" + _currentSubCategory.Button2ActionId, false);
                }
            }
        }

        /// <summary>
        /// This assumes a "view more" cell and at least one product or grooming cell exist,
        /// because First and Last throw on an empty sequence. The remaining items, from the third
        /// onward, are inserted right after the last product or grooming cell.
        /// </summary>
        private void DoShowMoreItems()
        {
            ListItems.Remove(ListItems.OfType<CompleteCareViewMoreCellViewModel>().First());
            var lastProductIndex = ListItems.IndexOf(ListItems.Last(x => x is CompleteCareProductItemCellViewModel || x is CompleteCareGroomingDetailsCellViewModel));
            var insertIndex = lastProductIndex + 1;
            // Example: with 5 items, cells 1 and 2 already exist, so the loop skips indexes 0 and
            // 1 and inserts items numbered 3, 4 and 5. insertIndex advances after each insert so
            // they keep their order.
            foreach (var item in _currentSubCategory.CompleteCareItems)
            {
                var index = _currentSubCategory.CompleteCareItems.IndexOf(item);
                if (index > 1)
                {
                    ListItems.Insert(insertIndex, new CompleteCareProductItemCellViewModel(item, () => CompleteCareActionHandler(item.ActionLinkActionType, item.ActionLinkId), index + 1, GetTotalNumberOfItems, _currentSubCategory.Name));
                    insertIndex++;
                }
            }
        }

        /// <summary>
        /// Tracks the dismissal, starts the server call and hands it to a background reload as
        /// dependantTask, so the list is rebuilt only after the dismissal finishes. The method
        /// itself returns at once.
        /// </summary>
        private void DoDismissSubcategoryAlert(string id, string lastTransactionDate)
        {
            TrackAlertDismiss();
            var task = CompleteCareService.DismissAlert(id, lastTransactionDate);
            Task.Run(() => ReloadDataAsync(task));
        }

        /// <summary>
        /// Builds a banner only when a curbside status exists and its order status is not NONE, and
        /// returns null otherwise. HasCurbsideBanner is reset to false on every call. A tap goes
        /// through InvokeCommandRef with SetCurbsideKey, which runs ShowCurbsideCommand.
        /// </summary>
        private BaseBannerCellViewModel GetCurbsideBanner()
        {
            BaseBannerCellViewModel curbsideBanner = null;
            HasCurbsideBanner = false;
            var linkShown = _curbsideStatus != null && _curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE;
            if (linkShown)
            {
                curbsideBanner = new BaseBannerCellViewModel("Curbside Pickup")
                {
                    Subtitle = "View Status",
                    BackgroundColor = Colors.CurbsideBannerBg,
                    BannerIconName = ImageStrings.ic_curbside_car_white,
                    TextColor = Colors.White,
                    TrackingTag = "complete_care_curbside_banner",
                    Command = new MvxCommand(() => InvokeCommandRef(Constants.SetCurbsideKey, null)),
                    CellHeightTarget = 40f,
                };
            }

            return curbsideBanner;
        }

        /// <summary>
        /// Builds one carousel cell per pet entry in response order, each given its position i. An
        /// entry whose Pets list is empty gets a single cell; a null Pets list does not count as
        /// empty here, so that entry gets a family cell.
        /// </summary>
        public List<BaseCellViewModel> GetCarouselItems()
        {
            var items = new List<BaseCellViewModel>();

            if (_completeCareResponse?.CompleteCarePets == null || _completeCareResponse?.CompleteCarePets?.Count() <= 0)
                return items;

            // Paw-plus mode applies only to exactly one entry that has no pets (a null list counts
            // as none) and a categories list that is present and empty; a null categories list
            // does not qualify.
            var ifPawPlus = false;
            if (_completeCareResponse.CompleteCarePets.Count == 1 && (_completeCareResponse.CompleteCarePets[0].Pets?.Count ?? 0) == 0
                && _completeCareResponse.CompleteCarePets[0].CompleteCareCategories?.Count() == 0)
                ifPawPlus = true;

            for (var i = 0; i < _completeCareResponse.CompleteCarePets.Count; i++)
            {
                var pet = _completeCareResponse.CompleteCarePets[i];
                if (pet.Pets?.Count() == 0)
                {
                    items.Add(new CompleteCareSingleCellViewModel(pet, InvokeCommandRef, i, ifPawPlus));
                    continue;
                }

                items.Add(new CompleteCareFamilyCellViewModel(pet, InvokeCommandRef, i));
            }

            return items;
        }

        /// <summary>
        /// Returns the trimmed pet type at SelectedPetCellIndex, or null when there are no entries,
        /// the index is out of range or the type is blank.
        /// </summary>
        private string GetPetType()
        {
            if ((_completeCareResponse?.CompleteCarePets?.Count() ?? 0) == 0)
                return null;

            // When the count is null the comparison is false, but the check above has already
            // returned in that case.
            if (SelectedPetCellIndex < 0 || SelectedPetCellIndex >= _completeCareResponse?.CompleteCarePets?.Count())
                return null;

            string petType = _completeCareResponse?.CompleteCarePets[SelectedPetCellIndex].PetType;
            if (!string.IsNullOrWhiteSpace(petType))
            {
                return petType.Trim();
            }

            return null;
        }

        /// <summary>
        /// Handles a pet switch from the carousel. Non-numeric input, the already selected index or
        /// a response without pets leave everything unchanged. Otherwise it selects the new pet's
        /// first subcategory, refreshes the carousel's category cells and rebuilds the dependent
        /// cells for the platform. A carousel cell must already be present in ListItems.
        /// </summary>
        public void DoConfigureListForPetChange(string selectedIndex)
        {
            var index = 0;
            if (!int.TryParse(selectedIndex, out index) || index == SelectedPetCellIndex || (_completeCareResponse?.CompleteCarePets?.Count ?? 0) == 0)
            {
                return;
            }
            SelectedPetCellIndex = index;
            SelectedSubCategoryIndex = 0;
            _currentPets = _completeCareResponse.CompleteCarePets[index];
            _currentSubCategory = _currentPets.CompleteCareCategories.FirstOrDefault()?.CompleteCareSubCategories.FirstOrDefault();

            var carouselViewModel = ListItems.OfType<CompleteCareCarouselCellViewModel>().FirstOrDefault();
            // The category cells are replaced for the new pet before the dependent cells are
            // rebuilt.
            carouselViewModel.CategoryListItems = new MvxObservableCollection<BaseCellViewModel>(GetCategoryItems());
            carouselViewModel.SelectedPetIndex = index;

            // Nothing below runs when the new pet has no categories; the carousel still shows the
            // new selection.
            if (_currentCategories != null)
            {
                if (DevicePlatform == Platform.Android)
                {
                    // Remove everything after carousels and viewmodels
                    for (int i = ListItems.Count() - 1; i >= 0; i--)
                    {
                        // Carousel cells, iOS subcategory containers and banners are kept, and
                        // carousels take the new pet index; every other cell is removed.
                        if (ListItems[i] is CompleteCareCarouselCellViewModel cell)
                        {
                            cell.SelectedPetIndex = SelectedPetCellIndex;
                        }
                        else if (!(ListItems[i] is CompleteCareCarouselCellViewModel) && !(ListItems[i] is CompleteCareSubCatItemsCellViewModel) && !(ListItems[i] is BaseBannerCellViewModel))
                        {
                            ListItems.RemoveAt(i);
                        }
                    }

                    // New header, gradient and item cells are appended after the kept cells, and
                    // the view is then asked to refresh the subcategories but not the carousel.
                    AddSubCategoryHeaderAndGradient(ListItems);
                    AddCompleteCareItemsCells();
                    reloadRequest.Raise(new ComlpeteCareInteractionArgs { RefreshCarousel = false, RefreshSubCategories = true });
                }
                else
                {
                    // iOS works on a copy and swaps it in with SetListItems, as a subcategory
                    // change does.
                    var items = new List<BaseCellViewModel>(ListItems);
                    items.RemoveAll(i => i.Tag == NavigationConstants.SubCategoryDependentItemTag);
                    AddIosSubCategoryListContainer(items, false);
                    UpdateSubCategoryAndCareItems(_currentSubCategory, items);
                    SetListItems(items, false, true);
                }
            }
        }

        /// <summary>
        /// Central dispatcher for keys sent by cells. The delivery keys run their command only with
        /// a non-null parameter, the grooming and add-pet keys ignore the parameter, and an unknown
        /// key does nothing. Phone entry and manage pets navigate directly rather than through a
        /// command.
        /// </summary>
        public void InvokeCommandRef(string key, string parameter)
        {
            switch (key)
            {
                case Constants.NextRepeatDeliveryKey:
                    if (parameter != null)
                        ShowCurrentRepeatDeliveryCommand.Execute(parameter);
                    break;

                case Constants.OneTimeDeliveryKey:
                    if (parameter != null)
                        BuyAgainOneTimeCommandCommand.Execute(parameter);
                    break;

                case Constants.RepeatDeliveryKey:
                    if (parameter != null)
                        BuyAgainRepeatDeliveryCommand.Execute(parameter);
                    break;

                case Constants.ScheduleGroomingKey:
                    ScheduleGroomingCommandCommand.Execute(null);
                    break;

                case Constants.ShopCategory:
                    ShopCategoryCommand.Execute(parameter);
                    break;

                case Constants.SetProductsForPetKey:
                    SetProductsForPetCommand.Execute(parameter);
                    break;

                case Constants.AddPetProfilePawPlus:
                    AddPetProfilePawPlusCommand.Execute(null);
                    break;

                case Constants.AddPetProfileCarousel:
                    AddPetProfileCarouselCommand.Execute(null);
                    break;

                case Constants.AddPetProfileGuest:
                    AddPetProfileGuestCommand.Execute(null);
                    break;

                case Constants.SetMyStoreKey:
                    SetMyStoreCommand.Execute(parameter);
                    break;
                case Constants.SetCurbsideKey:
                    ShowCurbsideCommand.Execute();
                    break;
                case Constants.AddPhoneNumberKey:
                    TrackingService.PostTrackingEvent("cc-add-phone-number-click");
                    NavigationService.Navigate<CompleteCarePhoneEntryViewModel>();
                    break;
                case Constants.ManagePetsKey:
                    NavigationService.Navigate<PetSelectorListViewModel, PetSelectorParameter>(new PetSelectorParameter() { NavigateToPet = true, IsCompleteCare = true });
                    break;
            }
        }

        /// <summary>
        /// Runs the action of an item link or button. NONE is dropped before tracking; every other
        /// type is tracked first and then mapped to a tab change or a navigation. CALL, CATEGORY,
        /// PRODUCT and REPEAT_DELIVERY_DETAIL do nothing beyond tracking when the parameter is
        /// null.
        /// </summary>
        private void CompleteCareActionHandler(CompleteCareButtonActionTypes actionType, string parameter)
        {
            if (actionType == CompleteCareButtonActionTypes.NONE)
            {
                return;
            }
            TrackInteraction(actionType, parameter);
            switch (actionType)
            {
                case CompleteCareButtonActionTypes.ACCOUNT_TAB:
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
                    break;

                case CompleteCareButtonActionTypes.CALL:
                    if (parameter != null)
                        _platformService.CallPhoneNumberAsync(parameter);
                    break;
                case CompleteCareButtonActionTypes.CATEGORY:
                    if (parameter != null)
                        ShopCategoryCommand.Execute(parameter);
                    break;

                case CompleteCareButtonActionTypes.GROOMING:
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Grooming }));
                    break;

                case CompleteCareButtonActionTypes.IN_STORE_TRAINING:
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Training }));
                    break;

                case CompleteCareButtonActionTypes.PRODUCT: // we should not need to separate out OneTime and RepeatDelivery
                    if (parameter != null)
                        BuyAgainOneTimeCommandCommand.Execute(parameter);
                    break;

                case CompleteCareButtonActionTypes.REPEAT_DELIVERY_DETAIL:
                    if (parameter != null)
                        ShowCurrentRepeatDeliveryCommand.Execute(parameter);
                    break;

                case CompleteCareButtonActionTypes.SERVICES_TAB:
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel)));
                    break;

                case CompleteCareButtonActionTypes.STORE_DETAIL:
                    // STORE_DETAIL opens the saved store details, and STORE_LOCATOR opens the store
                    // locator. Neither dials a number.
                    NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(new StoreDetailParameter { Store = Settings.SavedStore, ChangeStoreVisible = true });
                    break;

                case CompleteCareButtonActionTypes.STORE_LOCATOR:
                    NavigationService.Navigate<StoreLocatorViewModel>();
                    break;

                case CompleteCareButtonActionTypes.ZALRINIX:
                    NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Zalrinix }));
                    break;

                case CompleteCareButtonActionTypes.FOOD_COACH:
                    NavigationService.Navigate<FoodCoachWebViewViewModel>();
                    break;
                case CompleteCareButtonActionTypes.MEMBERSHIP:
                    NavigationService.Navigate<MembershipWebViewViewModel>();
                    break;
                case CompleteCareButtonActionTypes.WHOLE_HEALTH_CHECK:
                    // The parameter is passed as the pet master id.
                    NavigationService.Navigate<WholeHealthListViewModel, WholeHealthNavigationParameter>(new WholeHealthNavigationParameter() { PetMasterId = parameter });
                    break;

                case CompleteCareButtonActionTypes.MANAGE_GROOMING_APPOINTMENT:
                    NavigationService.Navigate<OnlineGroomingAppointmentsViewModel>();
                    break;

                // Same destination as managing appointments; only booking posts the extra tracking
                // event, after navigating.
                case CompleteCareButtonActionTypes.BOOK_GROOMING_APPOINTMENT:
                    NavigationService.Navigate<OnlineGroomingAppointmentsViewModel>();
                    TrackBookGroomingAppointmentNavigation();
                    break;

                default:
                    break;
            }
        }

        public void TrackBookGroomingAppointmentNavigation()
        {
            var data = new Dictionary<string, string>();
            data.Add("Came From", "My Pets > Grooming");
            TrackingService.PostTrackingEvent("grooming-rebook-appointment", data);
        }

        /// <summary>
        /// Posts nothing when no subcategory is selected. The label joins the pet type and the
        /// subcategory name, each falling back to "Unknown"; for example "Dog" and "Food" give "Dog
        /// Food".
        /// </summary>
        private void TrackAlertDismiss()
        {
            if (_currentSubCategory != null)
            {
                var data = new Dictionary<string, string>();
                var tag = "alert-dismissed";
                var subCategories = _currentSubCategory.Name ?? "Unknown";
                var category = _currentPets?.PetType ?? "Unknown";
                var subCategory = category + " " + subCategories;
                data.Add("Care Subcategory", subCategory);
                TrackingService.PostTrackingEvent(tag, data);
            }

        }

        /// <summary>
        /// Posted on each change of subcategory selection, with Y/N flags for an alert and for
        /// having items.
        /// </summary>
        private void TrackSubCatInteraction()
        {
            if (_currentSubCategory != null)
            {
                var data = new Dictionary<string, string>();
                var tag = "sub-category-circle";
                var hasAlert = _currentSubCategory.HasAlert ? "Y" : "N";
                var hasItems = _currentSubCategory.CompleteCareItems?.Any() == true ? "Y" : "N";
                var subCategories = _currentSubCategory.Name ?? "Unknown";
                var category = _currentPets?.PetType ?? "Unknown";
                var subCategory = category + " " + subCategories;
                data.Add("Alert", hasAlert);
                data.Add("Has Items", hasItems);
                data.Add("Care Subcategory", subCategory);
                TrackingService.PostTrackingEvent(tag, data);
            }
        }

        /// <summary>
        /// The tag depends on the map: a key stored as true gives the link tag, false gives the
        /// button tag, and a missing key keeps the unknown tag. Example: PRODUCT with parameter
        /// "123" looks up "PRODUCT:123". Nothing is posted when no subcategory is current.
        /// </summary>
        private void TrackInteraction(CompleteCareButtonActionTypes actionType, string parameter)
        {
            if (_currentSubCategory != null)
            {
                var data = new Dictionary<string, string>();
                var tag = "unknown-pets-tab-click-event";
                var actionId = actionType.ToString() + ":" + parameter;
                if (_trackingActionMap?.ContainsKey(actionId) == true)
                {
                    tag = _trackingActionMap[actionId] ? "pets-tab-link-click" : "pets-tab-button-click";
                }
                var hasAlert = _currentSubCategory.HasAlert ? "Y" : "N";
                var hasItems = _currentSubCategory.CompleteCareItems?.Any() == true ? "Y" : "N";
                var subCategories = _currentSubCategory.Name ?? "Unknown";
                var category = _currentPets?.PetType ?? "Unknown";
                var subCategory = category + " " + subCategories;
                data.Add("Alert", hasAlert);
                data.Add("Has Items", hasItems);
                data.Add("Pet SubCategory", subCategory);
                data.Add("Destination", actionType.ToString());
                TrackingService.PostTrackingEvent(tag, data);
            }
        }
        /// <summary>
        /// The string argument is ignored; the grooming tile of the services tab is selected.
        /// </summary>
        public Task DoScheduleGrooming(string nullId)
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Grooming }));
        }
        /// <summary>
        /// Both buy-again paths open product detail for productId; the repeat delivery path below
        /// preselects repeat delivery.
        /// </summary>
        public Task DoBuyAgainOneTime(string productId)
        {
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup { Id = productId, ShownFromCart = false, IsFromCompleteCare = true, CompleteCareBuyAgain = true });
        }

        public Task DoBuyAgainRepeatDelivery(string productId)
        {
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup { Id = productId, IsRepeatDeliveryPreSelected = true, IsFromCompleteCare = true, CompleteCareBuyAgainRD = true });
        }

        public Task DoShowCurrentRepeatDelivery(string repeatDeliveryOrderId)
        {
            return NavigationService.Navigate<RepeatDeliveryDetailViewModel, RepeatDeliveryListing>(new RepeatDeliveryListing { RepeatDeliveryOrderId = repeatDeliveryOrderId, IsFromCompleteCare = true });
        }

        /// <summary>
        /// Expects "id|name". Example: "123|Dog Food" gives id "123" and name "Dog Food", "123"
        /// alone gives an empty name, and anything after a second bar is ignored. The input must be
        /// non-null because Split is called on it.
        /// </summary>
        public void DoShopCategory(string categoryIdAndName)
        {
            string[] components = categoryIdAndName.Split('|');
            string uniqueIdString = components[0];
            string categoryNameString = string.Empty;
            if (components.Length > 1)
            {
                categoryNameString = components[1];
            }

            var parameter = new FilterParameter(FilterParameterType.Category)
            {
                Category = new Category { Id = uniqueIdString, Title = "Shop" },
                IsFromCompleteCare = true,
                CompleteCareUserHasNoPurchasesInCategory = true,

                CompleteCareShopCategoryName = categoryNameString
            };

            NavigationService.Navigate<ProductListViewModel, FilterParameter>(parameter);
        }

        public Task DoShop()
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
        }

        /// <summary>
        /// Opens search with an empty parameter; the carousel and maintenance cells also receive
        /// this method as their search action.
        /// </summary>
        private Task DoShowSearch()
        {
            return NavigationService.Navigate<SearchParameter>(typeof(SearchViewModel), new SearchParameter());
        }

        /// <summary>
        /// Opens login with CompleteCare recorded as its source.
        /// </summary>
        protected override Task DoSignIn()
        {
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.CompleteCare));
        }

        /// <summary>
        /// The three add-pet handlers differ only in the event name and in which PetParameter flag
        /// marks the entry point; each starts the intro flow with a new Pet.
        /// </summary>
        public Task DoAddPetProfilePawPlus(string nullId)
        {
            Logger?.LogDebugEvent("Reload Event Debug", "cc-paw-plus-clicked");
            TrackingService?.PostTrackingEvent("cc-paw-plus-clicked");
            return NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsCompleteCare = true, IsCompleteCarePawPlusButton = true });
        }

        public Task DoAddPetProfileCarousel(string nullId)
        {
            Logger?.LogDebugEvent("Reload Event Debug", "cc-carousel-add-pet-clicked");
            TrackingService?.PostTrackingEvent("cc-carousel-add-pet-clicked");
            return NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsCompleteCare = true, IsCompleteCareCarouselAddPetButton = true });
        }

        public Task DoAddPetProfileGuest(string nullId)
        {
            Logger?.LogDebugEvent("Reload Event Debug", "cc-guest-add-pet-clicked");
            TrackingService?.PostTrackingEvent("cc-guest-add-pet-clicked");
            return NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsCompleteCare = true, IsCompleteCareGuestAddPetButton = true });
        }

        /// <summary>
        /// With a saved store, opens that store's details with store changing enabled; without one,
        /// opens the locator. The string argument is ignored.
        /// </summary>
        public Task DoSetMyStore(string nullId)
        {
            if (Settings.SavedStore != null)
            {
                return NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(new StoreDetailParameter { Store = Settings.SavedStore, ChangeStoreVisible = true });
            }
            else
            {
                return NavigationService.Navigate<StoreLocatorViewModel>();
            }
        }

        /// <summary>
        /// Fetches the curbside status again instead of using _curbsideStatus. It navigates only
        /// when an order is active and the presentation service does not report the curbside view
        /// as already shown; a null service counts as not shown. The tracking event is posted after
        /// navigation.
        /// </summary>
        private Task DoShowCurbsideAsync()
        {
            return GetFromApi(async () =>
            {
                var curbsideStatus = await AccountService.GetCurbsideStatusAsync();
                if (curbsideStatus != null && curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                {
                    if (Mvx.IoCProvider.Resolve<IPresentationService>()?.IsCurbsideViewPresented() != true)
                    {
                        await NavigationService.Navigate<CurbsideStatus>(typeof(CurbsideStatusViewModel), curbsideStatus);
                        await TrackingService.PostTrackingEventAsync("curbside-banner-complete-care-selected");
                    }
                }
            });
        }
        public override void Dispose()
        {
        }

        /// <summary>
        /// Only a Denied camera permission stops the scan with an alert; any other status
        /// continues. The scanner receives a callback that subscribes to BarcodeScanMessage and a
        /// result callback. Both routes run the same barcode search and pass the result to
        /// RedirectToProperViewModel along with DoScanBarcodeAsync.
        /// </summary>
        private async Task DoScanBarcodeAsync()
        {
            var permRequest = await PermissionHelper.RequestNonLocationPermission(Permission.Camera);
            if (permRequest == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
            {
                await UserDialogs.AlertAsync("Camera permissions are required to scan barcodes");
                return;
            }

            await _platformService.ScanBarcode(this, () => SubscribeForMessage<BarcodeScanMessage>(OnBarcodeScanned, true, true), async (result) =>
              {
                  await GetFromApi(async () =>
                   {
                       var barcodeParameter = new FilterParameter(FilterParameterType.Barcode) { Barcode = result };
                       var productList = await _searchService.PerforSearchWithParameter(barcodeParameter);
                       this.RedirectToProperViewModel(productList, barcodeParameter, DoScanBarcodeAsync);
                   });
              });
        }

        /// <summary>
        /// Message route for a scan result; it runs the same search and redirect as the direct
        /// result callback above.
        /// </summary>
        private async void OnBarcodeScanned(BarcodeScanMessage obj)
        {
            await GetFromApi(async () =>
              {
                  var barcodeParameter = new FilterParameter(FilterParameterType.Barcode) { Barcode = obj.Parameter };
                  var productList = await _searchService.PerforSearchWithParameter(barcodeParameter);
                  this.RedirectToProperViewModel(productList, barcodeParameter, DoScanBarcodeAsync);
              });
        }

        /// <summary>
        /// Like maps to true, DoNotLike to false and Cancel to null. A like or dislike opens the
        /// comment screen with that answer. Cancel submits the comment directly, and any exception
        /// from that submission is caught and dropped. The device model falls back to "unknown".
        /// </summary>
        public async Task HandleFeedbackPrompt(FeedbackPromptResponse userResponse)
        {
            bool? recommended = null;
            if (userResponse == FeedbackPromptResponse.Like)
            {
                recommended = true;
            }
            else if (userResponse == FeedbackPromptResponse.DoNotLike)
            {
                recommended = false;
            }

            var deviceModel = _platformService?.GetDeviceInfo().DeviceModel;
            var feedbackComment = new FeedbackComment(NavigationConstants.CompleteCare,
                deviceModel ?? "unknown", recommended, null);

            if (recommended.HasValue)
            {
                await NavigationService.Navigate<FeedbackCommentViewModel, FeedbackComment>(feedbackComment);
            }
            else
            {
                await GetFromApi(async () =>
                {
                    try
                    {
                        await EngagementService.SubmitFeedbackComment(feedbackComment);
                    }
                    catch (Exception)
                    {
                    }
                }, null, false);
            }
        }

        /// <summary>
        /// Writes a fixed load count to settings and hides the prompt.
        /// </summary>
        public void StopFeedbackPrompt()
        {
            Settings.CompleteCareLoadCount = 4;
            IsShowingFeedbackPrompt = false;
        }

        public enum FeedbackPromptResponse
        {
            Like,
            DoNotLike,
            Cancel
        }

        private void OnFoodClubEnrolled(FoodClubEnrolledMessage obj)
        {
            RefreshData();
        }

        #region Message Handlers
        void OnAuthenticatedStatusChanged(AuthenticatedStatusChanged message)
        {
            RefreshData();
        }

        void OnUserChanged(UserChangedMessage message)
        {
            RefreshData();
        }

        void OnPetListChanged(MyPetListNeedsRefresh message)
        {
            RefreshData();
        }

        void OnCheckoutCompleted(CheckoutCompleteMessage message)
        {
            RefreshData();
        }

        void OnPetUpdated(PetUpdatedMessage message)
        {
            RefreshData();
        }

        /// <summary>
        /// Reloads for any store event except Upsert. A null message also reloads, because the
        /// null-conditional comparison is then true.
        /// </summary>
        void OnStoreChanged(MyStoreStoreMessage message)
        {
            RefreshData(() => message?.Event != StoreEventType.Upsert);
        }

        void OnPetChanged(MyPetChanged message)
        {
            RefreshData();
        }

        void OnCareItemDismissed(CareItemDismissedMessage message)
        {
            RefreshData();
        }

        #endregion
        #endregion
    }
}
