/*
 * Hosts the main screen: a five-tab bottom bar whose tabs run MainViewModel commands, and the
 * entry point for deep links and opened push notifications. OnCreate starts the Branch SDK and
 * Xamarin.Forms, builds the tabs, and then binds the badge properties to the view model. Their
 * setters redraw the cart, pet-alert and account badges and refresh each tab's accessibility text.
 * Tab state lives in _tabInfo, whose list index equals the TabLayout position. Selection flows
 * from TabLayout callbacks or SetTab into HandleTabSelection and then EnsureTabSelectedState.
 * Links from the launch intent, OnNewIntent or a Branch session callback all go through
 * TryAndAddDeepLink.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BranchXamarinSDK;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core;
using ElnoNix.NETStandard;
using Forms = Xamarin.Forms.Forms;
using MessagingCenter = Xamarin.Forms.MessagingCenter;

namespace Solvonix.Droid
{
    // SingleTask launch mode keeps one instance of this activity, so a link or notification opened
    // while it exists arrives through OnNewIntent instead of OnCreate. The intent filters route
    // the listed schemes, hosts and paths here. AutoVerify is set only on the last filter.
    [Activity(Theme ="@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan, LaunchMode = LaunchMode.SingleTask)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHost = "solvonix.app" )]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHost = "solvonix.app.link")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHost = "solvonix-alternate.app.link")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "solvonix", DataHost = "open")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHosts = new[] { "www.solvonix.com", "solvonix.com"}, 
        DataPaths = new[] { "/shop/en/petcostore/category/cat/cat-food",
"/shop/en/petcostore/category/cat/cat-food/dry-cat-food",
"/shop/en/petcostore/category/cat/cat-food/wet-cat-food",
"/shop/en/petcostore/category/cat/cat-food/wet-cat-food/cat-food-pouches",
"/shop/en/petcostore/category/cat/cat-food/wet-cat-food/cat-food-variety-packs",
"/shop/en/petcostore/category/dog/dog-food",
"/shop/en/petcostore/category/dog/dog-food/dry-dog-food",
"/shop/en/petcostore/category/dog/dog-food/grain-free-dog-food",
"/shop/en/petcostore/category/dog/dog-food/puppy-food",
"/shop/en/petcostore/category/dog/dog-food/wet-dog-food",
"/shop/en/petcostore/category/dog/dog-food/wet-dog-food/dog-food-pouches",
"/shop/en/petcostore/category/dog/dog-food/wet-dog-food/dog-food-trays-cups-and-tubs",
"/shop/en/petcostore/category/fish",
"/shop/en/petcostore/category/fish/air-pumps-airstones",
"/shop/en/petcostore/category/fish/fish-aquariums-kits",
"/shop/en/petcostore/category/fish/fish-aquariums-kits/aquarium-kits-ensembles",
"/shop/en/petcostore/category/fish/fish-food"},
        AutoVerify = true)]
    public class MainActivity : BaseMvxActivity<MainViewModel>, TabLayout.IOnTabSelectedListener, IBranchSessionInterface
    {
        // Each index is -1 until it is found, either by InitializeTabs or lazily by the matching
        // Get…TabIndex method. Because FindIndex also returns -1 when no tab matches, a missing
        // tab is searched for again on every lookup.
        int _cartTabIndex = -1;
        int _petTabIndex = -1;
        int _accountTabIndex = -1;
        // These are the inflated custom label views of the cart, pets and account tabs. The badge
        // methods return early while they are null, which is the case until InitializeTabs has
        // run.
        View _cartView;
        View _petView;
        View _accountView;
        // This is reassigned on every OnResume, so it refers to the most recently resumed
        // instance.
        public static MainActivity Instance;
        // This is re-fetched from the account tab label on each call to
        // UpdateAccountNotificationBadgeCount.
        TextView inboxBadgeImageView;
        public static bool IsStarted = false;

        // This is set only at the end of InitializeTabs. Until then, HideTabs and ShowTabs do
        // nothing, HandleTabSelection never treats a selection as a reselect, and
        // TryAndAddDeepLink does not publish.
        bool _tabsInitialized = false;

        protected override int LayoutId => Resource.Layout.ViewEmbeddedContainer;

        protected override bool ShouldShowTitle => true;

        protected override int ContentFrameId => Resource.Id.content_frame;

        // InitializeTabs dereferences this without a null check, so the view must be injected
        // before InitializeTabs runs in OnCreate.
        [InjectView(Resource.Id.tabbar)]
        TabLayout _tabs;

        // The list order is the tab order. Each entry is added to the TabLayout at its own list
        // index, and HandleTabSelection reads _tabInfo[tab.Position], so inserting or reordering
        // entries must keep the two in step.
        List<TabInfo> _tabInfo;

        TabLayout.Tab _previouslySelectedTab;

        // This holds the content view model type of the current tab, mapped through
        // _containerViewModelMap, not the container type. SetTab compares against it to decide
        // whether a repeat request forces a reload.
        Type _currentTabViewModel;

        string _cartCount;
        // This is bound from MainViewModel.CartBadgeCount and also set by the "CartItemsCount"
        // message. Every assignment redraws the cart badge, and null or empty hides it.
        public string CartCount
        {
            get
            {
                return _cartCount;
            }
            set
            {
                _cartCount = value;
                TryAndSetCartCount();
            }
        }

        string _petAlertsCount;
        // This is bound from MainViewModel.PetsBadgeCount. Every assignment redraws the pets badge
        // and its accessibility text.
        public string PetAlertsCount
        {
            get
            {
                return _petAlertsCount;
            }
            set
            {
                _petAlertsCount = value;
                TryAndSetPetAlertCount();
            }
        }

        bool _showBadgeOnAccountTab;
        // This chooses between the alert and plain person icons when UpdateTabInfoForAccountBadge
        // rebuilds the account entry.
        public bool ShowBadgeOnAccountTab
        {
            get
            {
                return _showBadgeOnAccountTab;
            }
            set
            {
                _showBadgeOnAccountTab = value;
                TryAndSetIconOnAccountTab();
            }
        }

        bool _showUnreadCountOnAccountTab;
        // This is bound one-way. Its value is not read in this class; the setter only triggers a
        // redraw of the account tab from the current unread message count.
        public bool ShowUnreadCountOnAccountTab
        {
            get
            {
                return _showUnreadCountOnAccountTab;
            }
            set
            {
                _showUnreadCountOnAccountTab = value;
                TryAndSetIconOnAccountTab();
            }
        }

        // This handles the "UnreadCountOnAccountTab" message. The payload is ignored because the
        // unread count is read straight from Airship when the tab is redrawn.
        void UpdateLabels(object obj)
        {
            TryAndSetIconOnAccountTab();
        }

        // This handles the "CartItemsCount" message sent through the Xamarin.Forms
        // MessagingCenter, with the count string as its argument.
        void UpdateCartCount(object obj, string cartCount)
        {
            CartCount = cartCount;
            TryAndSetCartCount();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }
        // The order of steps matters. InitializeTabs needs base.OnCreate to have set up the view
        // and view model, and the bindings must come after InitializeTabs because applying them
        // runs the badge setters, which index into _tabInfo. The whole body sits in an empty
        // catch, so any exception skips the remaining steps without a trace.
        protected async override void OnCreate(Bundle bundle)
        {
            try
            {
                // WebView remote debugging is switched on only when the app is built as
                // debuggable.
                if ((ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) != 0)
                {
                    Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
                }

                int res_id = Resource.String.branch_id;
                var branchId = Resources.GetString(res_id);
                // Passing this as the callback makes the Branch SDK report back through
                // InitSessionComplete or SessionRequestError.
                BranchAndroid.Init(this, branchId, this);

                FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

                FFImageLoading.Forms.Platform.CachedImageRenderer.InitImageViewHandler();

                base.OnCreate(bundle);

                // Forms.Init runs once per process. A re-created activity skips it, so the
                // Application.Current assigned the first time is kept.
                if (!Forms.IsInitialized)
                {
                    Forms.Init(this, bundle);
                    Xamarin.Forms.Application.Current = new Xamarin.Forms.Application();
                }


                Xamarin.FormsMaps.Init(this, bundle);
                UserDialogs.Init(this);

                InitializeTabs();

                Presenter.Current.Main = this;

                // A push-opened launch carries its payload in this extra. The payload is saved to
                // Settings and handed to PushNotificationService on the UI thread.
                var pushExtra = Intent.GetStringExtra("SolvonixPushData");
                if (pushExtra != null)
                {
                    Log.Info("Airship", "!!!!!!!!!!! OnCreate  SOLVONIX_PUSH_EXTRAS:" + pushExtra);
                    Settings.PushNotificationJsonData = pushExtra;
                    this.BaseContext.InvokeOnUIThread(async () =>
                    {
                        await PushNotificationService.OnOpened(pushExtra);
                    });
                }

                // Applying each binding pushes the view model's current value into the property at
                // once, so the badges are drawn here for the first time.
                this.CreateBinding(this)
                    .For(p => p.CartCount)
                    .To<MainViewModel>(vm => vm.CartBadgeCount).Apply();

                this.CreateBinding(this)
                    .For(p => p.PetAlertsCount)
                    .To<MainViewModel>(vm => vm.PetsBadgeCount).Apply();

                this.CreateBinding(this)
                    .For(p => p.ShowBadgeOnAccountTab)
                    .To<MainViewModel>(vm => vm.ShowBadgeOnAccountTab).Apply();

                this.CreateBinding(this)
                    .For(p => p.ShowUnreadCountOnAccountTab)
                    .To<MainViewModel>(vm => vm.ShowUnreadCountOnAccountTab)
                    .Mode(MvvmCross.Binding.MvxBindingMode.OneWay)
                    .Apply();

                // This activity is the subscriber. The handlers receive the messages while it
                // remains subscribed.
                MessagingCenter.Subscribe<object>(this, "UnreadCountOnAccountTab", UpdateLabels);

                MessagingCenter.Subscribe<object, string>(this, "CartItemsCount", UpdateCartCount);

                // GetHostFromIntent returns a lowercased host or "". That lowercasing is required,
                // because IsSolvonixWebHost compares ordinally.
                var host = GetHostFromIntent(Intent);

                // Links whose host is a Solvonix web host are saved as deep links, except hosts
                // containing "click.e.solvonix.com". The same check runs again in OnNewIntent, so
                // the two must be kept in step.
                if (!string.IsNullOrEmpty(host) && IsSolvonixWebHost(host) && !host.Contains("click.e.solvonix.com"))
                {
                    await TryAndAddDeepLink(Intent.DataString);
                }
            }
            catch { }
        }

        // This switches tabs from code. Calls are ignored until OnResume has set _isResumed, which
        // this class never clears, so only calls made before the first resume are dropped. The
        // stack is popped to root first. A request for the tab already showing sets _reloadTab, so
        // HandleTabSelection runs the tab command again instead of only popping.
        public void SetTab(Type tabType, object onDisplayParameter, bool trackEvent)
        {
            if (!_isResumed)
            {
                return;
            }

            Presenter.Current?.PopToRoot();

            _reloadTab = tabType == _currentTabViewModel;

            // tabType is a content view model type, so each tab's container type is mapped first.
            // For example, typeof(CartViewModel) matches the cart tab. An unmatched type falls
            // back to the Shop tab, or to the first tab if there is no Shop tab.
            var tabInfo = _tabInfo.FirstOrDefault(t => _containerViewModelMap[t.ViewModelType] == tabType);
            if (tabInfo == null)
            {
                tabInfo = _tabInfo.FirstOrDefault(t => _containerViewModelMap[t.ViewModelType] == typeof(ShopViewModel)) ?? _tabInfo[0];
            }

            var info = tabInfo;
            HandleTabSelection(info.Tab, onDisplayParameter, trackEvent);
            EnsureTabSelectedState(info);
        }


        // The options menu is built by whatever fragment sits in the content frame. Returning true
        // keeps the menu shown even when the frame is empty.
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            AndroidX.Fragment.App.Fragment fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            fragment?.OnCreateOptionsMenu(menu, this.MenuInflater);
            return true;
        }

        // With SingleTask launch mode, later links and notifications land here. Push data takes
        // priority: when it is present, the view-model request branch is skipped. The deep-link
        // host check runs afterwards for every intent.
        protected async override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // The Branch SDK is given the key it checks to start a new session for this intent.
            // Replacing this.Intent makes later reads of Intent see the new one.
            intent.PutExtra("branch_force_new_session", true);
            this.Intent = intent;

            var viewModelRequestText = intent.GetStringExtra("__mvxViewModelRequest");
            var pushExtra = intent.GetStringExtra("SolvonixPushData");

            if (!string.IsNullOrEmpty(pushExtra))
            {
                this.BaseContext.InvokeOnUIThread(async () =>
                {
                    await PushNotificationService.OnOpened(pushExtra);
                });
            }
            else if (viewModelRequestText != null)
            {
                // MvvmCross navigation requests arrive as serialized text in the
                // "__mvxViewModelRequest" extra and are turned back into an MvxViewModelRequest
                // here.
                var serializer = new MvvmCross.Core.Parse.StringDictionary.MvxViewModelRequestCustomTextSerializer();
                var viewModelRequest = serializer.DeserializeObject<MvxViewModelRequest>(viewModelRequestText);

                TabInfo selectedTab = null;
                // As a side effect, this loop records the tab that was selected before the request
                // as the previous tab and current view model.
                foreach (var item in _tabInfo)
                {
                    var tab = item.Tab;
                    if (item.IsSelected)
                    {
                        _previouslySelectedTab = tab;
                        _currentTabViewModel = _containerViewModelMap[item.ViewModelType];
                    }

                    // In this check the tab's container view model type is compared with the
                    // requested view model type. EnsureTabSelectedState below selects the match; a
                    // request that matches no tab (MainViewModel itself) leaves the tabs as they are.
                    if (item.ViewModelType == viewModelRequest.ViewModelType)
                    {
                        selectedTab = item;
                    }
                }

                EnsureTabSelectedState(selectedTab);
            }

            var host = GetHostFromIntent(intent);

            if (!string.IsNullOrEmpty(host) && IsSolvonixWebHost(host) && !host.Contains("click.e.solvonix.com"))
            {
                await TryAndAddDeepLink(intent.DataString);
            }
        }

        // This is set in OnResume and never cleared in this class. SetTab reads it.
        bool _isResumed;
        protected override void OnResume()
        {
            base.OnResume();
            Instance = this;
            _isResumed = true;
            Presenter.Current.CurrentActivity = this;
        }
        protected override void OnPause()
        {
            base.OnPause();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        // This expects the content frame to hold a BaseContainerFragment. The cast result is used
        // without a null check.
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as BaseContainerFragment;
            return fragment.OnOptionsItemSelected(item);
        }

        // The container fragment gets the first chance to handle back, for example by popping its
        // own stack. If it does not, the home screen is launched, which sends the app to the
        // background instead of finishing this activity.
        public override void OnBackPressed()
        {
            var fragment = SupportFragmentManager.FindFragmentById(ContentFrameId) as BaseContainerFragment;
            if (fragment != null && fragment.OnBackPressed())
            {
                return;
            }

            var startMain = new Intent();
            startMain.SetAction(Intent.ActionMain);
            startMain.AddCategory(Intent.CategoryHome);
            StartActivity(startMain);
        }

        #region TabBar

        public override void HideTabs()
        {
            if (_tabsInitialized && _tabs != null)
                _tabs.Visibility = ViewStates.Gone;
        }

        public override void ShowTabs()
        {
            if (_tabsInitialized && _tabs != null)
                _tabs.Visibility = ViewStates.Visible;
        }

        // This builds the five TabInfo entries. Each entry's selected state is taken from
        // ViewModel.CurrentTabViewModelType, and Pets is selected when that type is null. The
        // first loop inflates the custom label views and passes their containers straight to the
        // badge methods, because the tabs are not yet in the TabLayout and GetTabAt could not find
        // them. The second loop adds the tabs at their list index. _tabsInitialized stays false
        // until both loops finish.
        void InitializeTabs()
        {
            _tabs.AddOnTabSelectedListener(this);
            _tabs.TabMode = TabLayout.ModeFixed;
            // Each ContentDescription, such as "Pets Tab. 1 of 5 tabs", is the base accessibility
            // text. The badge methods append counts to it.
            _tabInfo = new List<TabInfo>() {
                new TabInfo(
                    Core.Resources.Localization.strings.Pets,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_paw_selected_24dp),
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_paw_unselected_24dp),
                    typeof(CompleteCareTabContainerViewModel),
                    ViewModel.ShowHomeCommand,
                    "Pets Tab. 1 of 5 tabs",
                    ( ViewModel.CurrentTabViewModelType == null ) || ( ViewModel.CurrentTabViewModelType == typeof(CompleteCareViewModel) ) ),
                new TabInfo(
                    Core.Resources.Localization.strings.Shop,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_shop_selected_24dp),
                    ContextCompat.GetDrawable(this,Resource.Drawable.icon_bar_shop_unselected_24dp),
                    typeof(ShopTabContainerViewModel),
                    ViewModel.ShowShopCommand,
                    "Shop Tab. 2 of 5 tabs",
                    ViewModel.CurrentTabViewModelType == typeof(ShopViewModel)),
                new TabInfo(
                    Core.Resources.Localization.strings.Cart,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_cart_selected_24dp),
                    ContextCompat.GetDrawable(this ,Resource.Drawable.icon_bar_cart_unselected_24dp),
                    typeof(CartTabContainerViewModel),
                    ViewModel.ShowCartCommand,
                    "Cart Tab. 3 of 5 tabs",
                    ViewModel.CurrentTabViewModelType == typeof(CartViewModel)),
                new TabInfo(
                    Core.Resources.Localization.strings.Services,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_bell_selected_24dp),
                    ContextCompat.GetDrawable(this,Resource.Drawable.icon_bar_bell_unselected_24dp),
                    typeof(ServicesTabContainerViewModel),
                    ViewModel.ShowServicesCommand,
                    "Services Tab. 4 of 5 tabs",
                    ViewModel.CurrentTabViewModelType == typeof(ServicesViewModel)),
                new TabInfo(
                    Core.Resources.Localization.strings.Account,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_selected_24dp),
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_unselected_24dp),
                    typeof(AccountTabContainerViewModel),
                    ViewModel.ShowAccountCommand,
                    "Account Tab. 5 of 5 tabs",
                    ViewModel.CurrentTabViewModelType == typeof(ProfileViewModel))
            };

            for (int i = 0; i < _tabInfo.Count; i++)
            {
                var info = _tabInfo[i];
                var tab = _tabs.NewTab();
                info.Tab = tab;

                // Each tab gets its own inflated label, so FindViewById for tab_badge_text always
                // resolves within a single tab.
                var label = LayoutInflater.Inflate(Resource.Layout.include_tab_label, null, false);
                tab.SetCustomView(label);

                var container = label.FindViewById<View>(Resource.Id.tab_container);
                container.ContentDescription = info.ContentDescription;

                var text = container.FindViewById<FontTextView>(Resource.Id.tab_text);
                var image = container.FindViewById<ImageView>(Resource.Id.tab_icon);
                text.Text = info.Title;
                text.Selected = info.IsSelected;
                image.SetImageDrawable(info.IsSelected ? info.SelectedStateIconDrawable : info.UnselectedStateIconDrawable);

                // The holder is stored as the tab's tag so EnsureTabSelectedState can restyle the
                // text and icon without searching the view again. SetTag takes a Java object,
                // which is why TabViewHolder derives from Java.Lang.Object.
                var tag = new TabViewHolder() { TextView = text, ImageView = image };
                tab.SetTag(tag);

                // Special tabs are recognised by their localized title, compared
                // case-insensitively, so changing a title string also changes which tab gets a
                // badge.
                if (IsCartTabText(info.Title))
                {
                    _cartView = label;
                    _cartTabIndex = i;
                    TryAndSetCartCount(container);
                }
                if (IsPetTabText(info.Title))
                {
                    _petView = label;
                    _petTabIndex = i;
                    TryAndSetPetAlertCount(container);
                }
                if (IsAccountTabText(info.Title))
                {
                    _accountView = label;
                    _accountTabIndex = i;
                    TryAndSetIconOnAccountTab(container);
                }
            }

            foreach (var info in _tabInfo)
            {
                var tab = info.Tab;
                // Inserting each tab at IndexOf(info) keeps TabLayout positions equal to _tabInfo
                // indexes, which HandleTabSelection relies on.
                _tabs.AddTab(tab, _tabInfo.IndexOf(info), info.IsSelected);
                tab.View.Selected = info.IsSelected;

                if (info.IsSelected)
                {
                    _previouslySelectedTab = tab;
                }
            }

            _tabsInitialized = true;
        }

        // A null title yields null, which never equals the localized string, so the method returns
        // false.
        bool IsCartTabText(string text)
        {
            return text?.ToLower() == Core.Resources.Localization.strings.Cart.ToLower();
        }

        bool IsPetTabText(string text)
        {

            return text?.ToLower() == Core.Resources.Localization.strings.Pets.ToLower();
        }

        bool IsAccountTabText(string text)
        {
            return text?.ToLower() == Core.Resources.Localization.strings.Account.ToLower();
        }

        // The base description is restored first, so an empty count leaves plain text. An empty
        // count hides the badge as Invisible, keeping its space in the layout. A numeric count
        // picks the plural: "1" gives "1 item in cart" and "3" gives "3 items in cart". A count
        // that fails Int32.TryParse is used as given, without the "s".
        void TryAndSetCartCount(View tabContainer = null)
        {
            if (tabContainer == null)
                tabContainer = GetCartTabViewContainer();
            
            if (tabContainer != null)
                tabContainer.ContentDescription = GetCartTabInfo()?.ContentDescription;

            if (_cartView == null)
                return;

            var view = _cartView.FindViewById<TextView>(Resource.Id.tab_badge_text);
            if (view == null)
                return;

            // This returns before the accessibility suffix is added, so an empty count keeps only
            // the base description set earlier in the method.
            if (String.IsNullOrEmpty(CartCount))
            {
                view.Visibility = ViewStates.Invisible;
                return;
            }

            view.Text = CartCount;
            view.SetTextColor(new Android.Graphics.Color(0, 25, 82));
            view.Background = this.GetDrawable(Resource.Drawable.circle_border);
            view.Visibility = ViewStates.Visible;
            if (tabContainer != null)
            {
                var plural = "";
                int size;
                if (Int32.TryParse(CartCount, out size))
                {
                    if (size != 1)
                        plural = "s";
                }
                tabContainer.ContentDescription = GetCartTabInfo()?.ContentDescription + "; " + CartCount + " item" + plural + " in cart";
            }
        }

        // The sequence is: reset the description, then append the unread message text, then redraw
        // the count badge, then rebuild the account TabInfo. Only after that rebuild is the icon
        // drawn from the new entry, so GetAccountTabInfo must be called again after
        // UpdateTabInfoForAccountBadge rather than reusing an earlier reference.
        void TryAndSetIconOnAccountTab(View tabContainer = null)
        {
            if (tabContainer == null)
            {
                tabContainer = GetAccountTabViewContainer();
            }

            if(tabContainer != null)
            {
                tabContainer.ContentDescription = GetAccountTabInfo()?.ContentDescription;
                AccessibilityTextAccountTabMessageBadge(tabContainer);
            }
            
            if (_accountView == null)
                return;
            UpdateAccountNotificationBadgeCount();
            AccessibilityTextAccountTabMessageBadge(tabContainer);
            var icon = _accountView.FindViewById<ImageView>(Resource.Id.tab_icon);
            if (icon == null)
                return;

            /*
             * Here we are rebuilding the Account tab info with the new drawbles and content description
             * so that deselecting and selecting works  
             */
            UpdateTabInfoForAccountBadge();
            var info = GetAccountTabInfo();
            icon.SetImageDrawable(info.IsSelected ? info.SelectedStateIconDrawable : info.UnselectedStateIconDrawable);
        }

        // This appends unread message text to the account tab's accessibility description. A count
        // of 0 leaves the description alone. Counts of 100 or more read "99+". For example, 1
        // gives "You have 1 unread message" and 150 gives "You have 99+ unread messages". Failures
        // are logged through ILogger when the IoC provider can resolve one, and are not rethrown.
        private void AccessibilityTextAccountTabMessageBadge(View tabContainer)
        {
            try
            {
                if (tabContainer != null)
                {
                    var plural = "";
                    var unReadMessageCount = 0;
                    if (Airship.Instance != null)
                    {
                        unReadMessageCount = Airship.Instance.MessageCenterUnreadCount;
                    }

                    if (unReadMessageCount > 0)
                    {
                        var messageText = unReadMessageCount >= 100 ? "99+" : unReadMessageCount.ToString();
                        if (unReadMessageCount > 1)
                        {
                            plural = "s";
                        }
                        tabContainer.ContentDescription = GetAccountTabInfo()?.ContentDescription + ";You have " + messageText + " unread message" + plural;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger loggingService);

                    var logPayload = new Dictionary<string, string>
                    {
                        { "file_name", "MainActivity" },
                        { "method_name", "AccessibilityTextAccountTabMessageBadge" },
                        { "ExceptionMessage", ex.Message }
                    };
                    loggingService?.Error(ex, logPayload);
                }
            }
        }

        // This shows the unread message count on the account tab badge, capped at "99+" for 100 or
        // more. A count of 0, including when Airship.Instance is null, makes the badge Invisible.
        // Exceptions are logged in the same way as in AccessibilityTextAccountTabMessageBadge.
        private void UpdateAccountNotificationBadgeCount()
        {
            try
            {
                inboxBadgeImageView = _accountView.FindViewById<TextView>(Resource.Id.tab_badge_text);
                if (inboxBadgeImageView == null)
                    return;

                var unReadMessageCount = 0;
                if (Airship.Instance != null)
                {
                    unReadMessageCount = Airship.Instance.MessageCenterUnreadCount;
                }
                if (unReadMessageCount == 0)
                {
                    inboxBadgeImageView.Visibility = ViewStates.Invisible;
                }
                else
                {
                    inboxBadgeImageView.Text = unReadMessageCount >= 100 ? "99+" : unReadMessageCount.ToString();
                    inboxBadgeImageView.Visibility = ViewStates.Visible;
                }

            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger loggingService);

                    var logPayload = new Dictionary<string, string>
                            {
                                { "file_name", "MainActivity" },
                                { "method_name", "UpdateAccountNotificationBadgeCount" },
                                { "ExceptionMessage", ex.Message }
                            };
                    loggingService?.Error(ex, logPayload);
                }
            }
        }

        // This replaces the account entry in _tabInfo with a new TabInfo that carries the alert or
        // plain icon pair. The old entry's Tab and IsSelected are copied over, so the tab keeps
        // its current selection even if the view model's current type has moved on. The account
        // tab must exist: an index of -1 would fail at the list access.
        void UpdateTabInfoForAccountBadge()
        {
            var index = GetAccountTabIndex();
            var info = GetAccountTabInfo();
            TabInfo accountTabInfo = null;
            var tab = GetAccountTabInfo().Tab;
            if (ShowBadgeOnAccountTab)
            {
                accountTabInfo = new TabInfo(
                    Core.Resources.Localization.strings.Account,
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_alert_selected_24dp),
                    ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_alert_unselected_24dp),
                    typeof(AccountTabContainerViewModel),
                    ViewModel.ShowAccountCommand,
                    "Account Tab. 5 of 5 tabs",
                    ViewModel.CurrentTabViewModelType == typeof(ProfileViewModel));
            }
            else
            {
                accountTabInfo = new TabInfo(
                   Core.Resources.Localization.strings.Account,
                   ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_selected_24dp),
                   ContextCompat.GetDrawable(this, Resource.Drawable.icon_bar_person_unselected_24dp),
                   typeof(AccountTabContainerViewModel),
                   ViewModel.ShowAccountCommand,
                   "Account Tab. 5 of 5 tabs",
                   ViewModel.CurrentTabViewModelType == typeof(ProfileViewModel));
            }
            accountTabInfo.Tab = tab;
            accountTabInfo.IsSelected = info.IsSelected;
            _tabInfo[index] = accountTabInfo;
        }

        // This works like TryAndSetCartCount without the colour and background styling. For
        // example, "2" gives "2 alerts on Pets tab" and "1" gives "1 alert on Pets tab".
        void TryAndSetPetAlertCount(View tabContainer = null)
        {
            if (tabContainer == null)
                tabContainer = GetPetsTabViewContainer();

            if (tabContainer != null)
                tabContainer.ContentDescription = GetPetTabInfo()?.ContentDescription;

            if (_petView == null)
                return;

            var view = _petView.FindViewById<TextView>(Resource.Id.tab_badge_text);
            if (view == null)
                return;

            if (String.IsNullOrEmpty(PetAlertsCount))
            {
                view.Visibility = ViewStates.Invisible;
                return;
            }

            view.Text = PetAlertsCount;
            view.Visibility = ViewStates.Visible;

            if (tabContainer != null)
            {
                var plural = "";
                int size;
                if (Int32.TryParse(PetAlertsCount, out size))
                {
                    if (size != 1)
                        plural = "s";
                }
                tabContainer.ContentDescription = GetPetTabInfo()?.ContentDescription + "; " + PetAlertsCount + " alert" + plural + " on Pets tab";
            }
        }

        // The lookup goes through the TabLayout position. Before the tabs are added, GetTabAt
        // returns null, and so does this method.
        Android.Views.View GetCartTabViewContainer()
        {
            if (GetCartTabIndex() < 0)
                return null;
            var cartTab = _tabs.GetTabAt(GetCartTabIndex());
            if (cartTab == null)
                return null;

            return cartTab.CustomView.FindViewById<View>(Resource.Id.tab_container);
        }

        Android.Views.View GetPetsTabViewContainer()
        {
            if (GetPetTabIndex() < 0)
                return null;
            var petTab = _tabs.GetTabAt(GetPetTabIndex());
            if (petTab == null)
                return null;

            return petTab.CustomView.FindViewById<View>(Resource.Id.tab_container);
        }

        Android.Views.View GetAccountTabViewContainer()
        {
            if (_tabs == null || GetAccountTabIndex() < 0)
                return null;
            var accountTab = _tabs.GetTabAt(GetAccountTabIndex());
            if (accountTab == null)
                return null;

            return accountTab.CustomView.FindViewById<View>(Resource.Id.tab_container);
        }

        // These helpers share cached index lookups and need _tabInfo to be built, which happens in
        // InitializeTabs.
        TabInfo GetPetTabInfo()
        {
            if (GetPetTabIndex() < 0)
                return null;
            return _tabInfo[GetPetTabIndex()];
        }

        TabInfo GetAccountTabInfo()
        {
            if (GetAccountTabIndex() < 0)
                return null;
            return _tabInfo[GetAccountTabIndex()];
        }


        int GetPetTabIndex()
        {
            if (_petTabIndex == -1)
                _petTabIndex = _tabInfo.FindIndex(t => IsPetTabText(t.Title));

            return _petTabIndex;
        }

        int GetAccountTabIndex()
        {
            if (_accountTabIndex == -1)
                _accountTabIndex = _tabInfo.FindIndex(t => IsAccountTabText(t.Title));

            return _accountTabIndex;
        }

        TabInfo GetCartTabInfo()
        {
            if (GetCartTabIndex() < 0)
                return null;
            return _tabInfo[GetCartTabIndex()];
        }

        int GetCartTabIndex()
        {
            if (_cartTabIndex == -1)
                _cartTabIndex = _tabInfo.FindIndex(t => IsCartTabText(t.Title));

            return _cartTabIndex;
        }

        // Any fragment back stack change is forwarded to the presenter so it can refresh its view
        // of the stack.
        protected override void OnBackStackChanged(object sender, EventArgs e)
        {
            Presenter.Current.RefreshBackStack();
        }

        // A reselect takes the same path as a select. HandleTabSelection sees the tab already
        // marked selected and pops back to its root.
        public void OnTabReselected(TabLayout.Tab tab)
        {
            HandleTabSelection(tab, null, true);
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            HandleTabSelection(tab, null, true);
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
            HandleTabDeselection(tab);
        }

        void HandleTabDeselection(TabLayout.Tab tab)
        {
            _previouslySelectedTab = tab;
        }

        // This is a one-shot flag: SetTab sets it and every HandleTabSelection clears it.
        bool _reloadTab = false;
        // An already selected tab only pops to root, unless _reloadTab is set or the tabs are
        // still being built. Otherwise the tab's command runs with trackEvent as its parameter,
        // and the selected styling follows only if CanExecute allowed it. _currentTabViewModel is
        // updated in both cases. With a display parameter, the method waits 500 ms and then passes
        // the parameter to the visible fragment if it implements ITabSwitchHandler.
        async void HandleTabSelection(TabLayout.Tab tab, object onDisplayParameter, bool trackEvent)
        {
            var info = _tabInfo[tab.Position];

            if (_tabsInitialized && info.IsSelected && !_reloadTab)
            {
                Presenter.Current.PopToRoot();
                return;
            }

            if (info.OnClickCommand.CanExecute(trackEvent))
            {
                info.OnClickCommand.Execute(trackEvent);
                EnsureTabSelectedState(info);
            }

            _currentTabViewModel = _containerViewModelMap[info.ViewModelType];

            _reloadTab = false;

            if (onDisplayParameter != null)
            {
                // delay a bit so the new fragment is added to the container
                await System.Threading.Tasks.Task.Delay(500);
                var fragment = Presenter.Current.GetVisibleFragment();
                (fragment as ITabSwitchHandler)?.OnTabDisplayed(onDisplayParameter);
            }
        }

        // This moves the visual selection and IsSelected to info and clears them on every other
        // entry. Entries are compared by reference. It does nothing when info is null or already
        // selected, and it does not change the TabLayout's own selected tab. For example, going
        // from Shop to Cart swaps Shop to its unselected icon and text and Cart to its selected
        // ones.
        void EnsureTabSelectedState(TabInfo info)
        {
            if (info == null)
                return;

            if (info.IsSelected)
                return;

            foreach (var tabInfo in _tabInfo)
            {
                if (tabInfo != info)
                {
                    tabInfo.IsSelected = false;
                    var tab = tabInfo.Tab;
                    var tag = (TabViewHolder)tab.Tag;

                    tag.ImageView.SetImageDrawable(tabInfo.UnselectedStateIconDrawable);
                    tag.TextView.Selected = false;
                }
            }

            var selectedTab = info.Tab;
            var selectedTag = (TabViewHolder)selectedTab.Tag;
            info.IsSelected = true;

            selectedTag.TextView.Selected = true;
            selectedTag.ImageView.SetImageDrawable(info.SelectedStateIconDrawable);
        }

        // This maps each tab container view model to the content view model shown in it. SetTab
        // and HandleTabSelection index it directly, so every container type used in _tabInfo needs
        // an entry here.
        static Dictionary<Type, Type> _containerViewModelMap = new Dictionary<Type, Type>
        {
            { typeof(CompleteCareTabContainerViewModel), typeof(CompleteCareViewModel) },
            { typeof(ShopTabContainerViewModel), typeof(ShopViewModel) },
            { typeof(CartTabContainerViewModel), typeof(CartViewModel) },
            { typeof(ServicesTabContainerViewModel), typeof(ServicesViewModel) },
            { typeof(AccountTabContainerViewModel), typeof(ProfileViewModel) }
        };

        class TabViewHolder : Java.Lang.Object
        {
            public TextView TextView { get; set; }

            public ImageView ImageView { get; set; }
        }

        // IsSelected is this class's own record of which tab is selected. It drives the icon
        // choice and is kept separately from the TabLayout's selection.
        class TabInfo
        {
            public TabInfo(
                string title,
                Drawable selectedStateIconDrawable,
                Drawable unselectedStateIconDrawable,
                Type viewModelType,
                System.Windows.Input.ICommand onClick,
                string contentDescription,
                bool selected = false)
            {
                Title = title;
                ViewModelType = viewModelType;
                SelectedStateIconDrawable = selectedStateIconDrawable;
                UnselectedStateIconDrawable = unselectedStateIconDrawable;
                OnClickCommand = onClick;
                IsSelected = selected;
                ContentDescription = contentDescription;
            }

            public string Title { get; set; }

            public bool IsSelected { get; set; }

            public Type ViewModelType { get; set; }

            public Drawable SelectedStateIconDrawable { get; private set; }

            public Drawable UnselectedStateIconDrawable { get; private set; }

            public System.Windows.Input.ICommand OnClickCommand { get; set; }

            public TabLayout.Tab Tab { get; set; }

            public string ContentDescription { get; set; }
        }

        #endregion

        #region Branch

        // Branch session data is checked in priority order: canonical URL, then deep-link path,
        // then fallback URL. Only the first key whose value is non-null and non-empty is saved.
        // For example, data with only "$deeplink_path" saves that path.
        public async void InitSessionComplete(System.Collections.Generic.Dictionary<string, object> data)
        {
            if (data.ContainsKey("$canonical_url") && (data["$canonical_url"] != null) && !string.IsNullOrEmpty(data["$canonical_url"].ToString()))
            {
                await TryAndAddDeepLink(data["$canonical_url"].ToString());
            }
            else if (data.ContainsKey("$deeplink_path") && (data["$deeplink_path"] != null) && !string.IsNullOrEmpty(data["$deeplink_path"].ToString()))
            {
                await TryAndAddDeepLink(data["$deeplink_path"].ToString());
            }
            else if (data.ContainsKey("$fallback_url") && (data["$fallback_url"] != null) && !string.IsNullOrEmpty(data["$fallback_url"].ToString()))
            {
                await TryAndAddDeepLink(data["$fallback_url"].ToString());
            }
        }

        // The route is always saved through IUrlRoutingService. A DeepLinkMessage is published
        // only once the tabs are built and first run is complete; before that, the route is only
        // stored.
        async Task TryAndAddDeepLink(string url)
        {
            var routeUrlService = Mvx.IoCProvider.Resolve<IUrlRoutingService>();
            await routeUrlService.SaveRoute(RoutedUrlSource.DeepLink, url);

            if (_tabsInitialized && Settings.HasCompletedFirstRun)
            {
                Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new DeepLinkMessage(this, true));
            }
        }

        // Branch session failures are logged with the error code and message. They do not
        // interrupt the activity.
        public void SessionRequestError(BranchError error)
        {
            var logger = Mvx.IoCProvider.Resolve<ILogger>();
            logger.Error(new Exception("Branch session initialization error: " + error.ErrorCode.ToString() + " " + error.ErrorMessage));
        }

        #endregion

        #region Helper Methods

        // This returns the lowercased host of the intent's data URI, or "" when there is none. If
        // reading the host throws, the whole data string is used instead. For example, an intent
        // with no data yields "", which the callers skip.
        string GetHostFromIntent(Intent intent)
        {
            string host = null;
            try
            {
                host = intent?.Data?.Host;
            }
            catch
            {
                host = intent?.DataString;
            }

            return host?.ToLower() ?? "";
        }

        // This expects an already lowercased host, because the comparison is ordinal.
        // GetHostFromIntent supplies one.
        private static bool IsSolvonixWebHost(string host)
        {
            // This matches the bare domain or any subdomain. Hosts that only contain
            // "solvonix.com" somewhere else, such as "solvonix.com.x", do not match.
            return host == "solvonix.com" || host.EndsWith(".solvonix.com", StringComparison.Ordinal);
        }

        #endregion
    }
}
