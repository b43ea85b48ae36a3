/*
 * Shows stores either on a Google map or in a recycler list, switched by two tabs, with a search
 * field that runs the view model's store search. OnCreate creates a
 * StoreLocatorMapViewDataBindingSource once, and it owns the SupportMapFragment. OnCreateView
 * binds that source to the view model's items and map commands. The first global layout pass
 * attaches the map fragment as a child, after which OnMapReady stores the GoogleMap. Location
 * permission, search text and the current position come from the view model through bound
 * properties and a weak subscription, and each reaches the map only once _googleMap is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Core;

using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;

using Android.Gms.Maps.Model;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.WeakSubscription;
using Solvonix.Core;
using Xamarin.Essentials;
using TabLayout = Google.Android.Material.Tabs.TabLayout;
using Android.Runtime;
using Android.Views.InputMethods;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class ZalrinixStoreLocatorFragment : BaseRecyclerViewFragment<ZalrinixStoreLocatorViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, TabLayout.IOnTabSelectedListener, TextView.IOnEditorActionListener, IFragmentShowsBackButton
    {
        /// <summary>
        /// Tags stored on the two tabs and read back in OnTabSelected. SelectTab compares against
        /// them to decide which view is visible.
        /// </summary>
        private const int _mapTag = 0;
        private const int _listTag = 1;
        private bool _isFragmentLoaded;
        private const int _usaZoomLevel = 3;
        /// <summary>
        /// Remembers the selected tab so it can be restored when the view is recreated. It starts
        /// on the list.
        /// </summary>
        private int _selectedTab = _listTag;
        private SupportMapFragment _mapFragment;
        /// <summary>
        /// Created once per fragment instance and kept across view recreations, so the bindings in
        /// OnCreateView reattach to the same map source.
        /// </summary>
        private StoreLocatorMapViewDataBindingSource _manager;
        private GoogleMap _googleMap;
        /// <summary>
        /// Keeping this token referenced keeps the weak CurrentLocation subscription alive for the
        /// fragment's lifetime.
        /// </summary>
        private IDisposable _locationChangedToken;

        [InjectView(Resource.Id.sliding_tabs)]
        private TabLayout _tablLayout;

        [InjectView(Resource.Id.mapContainer)]
        private RelativeLayout _mapContainer;

        [InjectView(Resource.Id.tv_search)]
        private EditText _searchField;

        [InjectView(Resource.Id.btn_filter)]
        private Button _filterButton;

        private bool _isLocationEnabled;
        private string _searchText;

        protected override int FragmentId => Resource.Layout.main_controls_store_locator_view;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        private LatLng _centerOfUsa => new LatLng(39.5000, -98.3500);

        public bool IsLocationEnabled
        {
            get => _isLocationEnabled;
            // Only a true value is pushed to the map, and only once the map is ready. A false
            // value is just stored, and OnMapReady reads it later.
            set
            {
                _isLocationEnabled = value;
                if (value)
                    EnableGoogleMapMyLcoationEnabled();
            }
        }

        public string SearchText
        {
            get => _searchText;
            // Each value set through the binding is copied into the search field.
            set
            {
                _searchText = value;
                UpdateSearchText();
            }
        }
        public bool ShowsBackButton => true;

        protected override bool EnablePullToRefresh => false;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (_manager == null)
            {
                _mapFragment = SupportMapFragment.NewInstance();
                _manager = new StoreLocatorMapViewDataBindingSource(_mapFragment, Activity.LayoutInflater, OnMapReady);
            }

            // Changes to CurrentLocation call OnPositionChanged. Until the map is ready those
            // calls do nothing, and OnMapReady replays the current position.
            _locationChangedToken = ViewModel.WeakSubscribe(() => ViewModel.CurrentLocation, OnPositionChanged);
        }

        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Attaching the map fragment waits until the first layout pass of the inflated view.
            view.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            _filterButton.Visibility = ViewStates.Gone;

            // The map source takes the list items and reports annotation taps to
            // MapViewAnnotationClicked and camera moves to MapViewDraggedCommand.
            this.CreateBinding(_manager)
                .For(s => s.ItemsSource)
                .To<StoreLocatorViewModel>(vm => vm.ListItems)
                .Apply();

            this.CreateBinding(_manager)
                .For(s => s.MapAnnotationClicked)
                .To<StoreLocatorViewModel>(vm => vm.MapViewAnnotationClicked)
                .Apply();

            this.CreateBinding(_manager)
                .For(s => s.MapViewCameraChanged)
                .To<StoreLocatorViewModel>(vm => vm.MapViewDraggedCommand)
                .Apply();

            // The map tab is added at index 0 and the list tab at index 1, matching their tag
            // values, which GetTabAt(_selectedTab) relies on. The tags are boxed ints that
            // OnTabSelected casts back.
            this._tablLayout.AddTab(this._tablLayout.NewTab().SetText(strings.Map).SetTag(_mapTag));
            this._tablLayout.AddTab(this._tablLayout.NewTab().SetText(strings.List).SetTag(_listTag));

            this._searchField.SetOnEditorActionListener(this);

            // The map tab is already selected as the first tab added, so selecting it again only
            // reselects it; SelectTab is called as well, so the restored tab always sets visibility.
            _tablLayout.AddOnTabSelectedListener(this);
            _tablLayout.GetTabAt(_selectedTab).Select();
            SelectTab(_selectedTab);

            // The view model's location flag and search text reach the map and the field through
            // the setters above.
            this.CreateBinding(this)
                .For(p => p.IsLocationEnabled)
                .To<StoreLocatorViewModel>(vm => vm.IsLocationEnabled)
                .Apply();

            this.CreateBinding(this)
                .For(p => p.SearchText)
                .To<StoreLocatorViewModel>(vm => vm.SearchText)
                .Apply();

            return view;
        }


        public override async void OnResume()
        {
            base.OnResume();

            // The first resume only sets _isFragmentLoaded. On later resumes, the map re-centres
            // on the user when HasLocationPermissionChanged reports true.
            if (_isFragmentLoaded && await ViewModel.HasLocationPermissionChanged())
                ViewModel.CenterToMyLocationCommand.Execute();

            _isFragmentLoaded = true;
        }

        public override void OnDestroyView()
        {
            // The listener and bindings are released with the view, while the map source and
            // location subscription from OnCreate outlive it.
            _tablLayout?.RemoveOnTabSelectedListener(this);
            this.ClearAllBindings();
            base.OnDestroyView();
        }

        #region Listeners

        public void OnGlobalLayout()
        {
            // Removing the listener makes this run once for each created view.
            View?.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            var fragment = ChildFragmentManager.FindFragmentByTag(typeof(SupportMapFragment).Name);
            // The map fragment is added under its type name only when the child manager lacks it.
            // _googleMap is cleared so nothing uses the old map until OnMapReady assigns the new
            // one.
            if (fragment == null)
            {
                _googleMap = null;
                var transaction = ChildFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.map_container, _mapFragment, typeof(SupportMapFragment).Name);
                transaction.Commit();
            }
        }


        #endregion Listeners

        #region Bindings


        private void UpdateSearchText()
        {
            _searchField.Text = SearchText;
        }

        private void EnableGoogleMapMyLcoationEnabled()
        {
            // Does nothing before OnMapReady; once the map exists, the current flag is applied to
            // it.
            if (_googleMap != null)
                _googleMap.MyLocationEnabled = IsLocationEnabled;
        }

        #endregion Bindings

        #region GoogleMapActions

        /// <summary>
        /// Passed to the map binding source in OnCreate as its ready callback.
        /// </summary>
        public void OnMapReady(GoogleMap gm)
        {

            _googleMap = gm;

            // The built-in location button and the map toolbar are turned off, and the location
            // dot follows IsLocationEnabled.
            gm.UiSettings.MyLocationButtonEnabled = false;
            gm.MyLocationEnabled = IsLocationEnabled;
            gm.UiSettings.MapToolbarEnabled = false;

            // The camera starts on the USA centre at zoom 3, then the current position is
            // replayed. If one is known, the camera animates again to it at zoom 10, replacing the
            // wide view.
            gm.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(_centerOfUsa, _usaZoomLevel));
            OnPositionChanged(null, null);


        }
        private void OnPositionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var position = this.ViewModel.CurrentLocation;

            if (position == null)
                return;

            // The binding source gets the position, and the camera moves only once the map exists.
            if (position != null && _googleMap != null)
            {
                _manager.SetCurrentPosition(position);
                _googleMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(position.Latitude, position.Longitude), 10));
            }
        }


        #endregion GoogleMapActions

        #region UI presentations
        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // The tag was set when the tabs were created in OnCreateView.
            SelectTab((int)tab.Tag);
        }

        void SelectTab(int tag)
        {
            // Invisible rather than gone, so the hidden view keeps its layout. A tag that is
            // neither map nor list changes no visibility but is still stored.
            if (tag == _mapTag)
            {
                RecyclerView.Visibility = ViewStates.Invisible;
                _mapContainer.Visibility = ViewStates.Visible;
            }
            else if (tag == _listTag)
            {
                RecyclerView.Visibility = ViewStates.Visible;
                _mapContainer.Visibility = ViewStates.Invisible;
            }

            _selectedTab = tag;

        }
        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        #endregion UI presentations

        #region 

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // Triggers on the keyboard's Done action or a hardware Enter on key-down only, so one
            // press runs one search. The dragged flag is reset first, then the field's text goes
            // to FindStoresCommand.
            if (actionId == ImeAction.Done ||
                 (e != null && e.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Down))
            {
                _manager.SetUserCameraDragged(false);
                ViewModel?.FindStoresCommand.Execute(v.Text);

                try
                {
                    // hides keyboard
                    InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(v.WindowToken, HideSoftInputFlags.None);
                }
                catch
                {

                }
            }
            // Returning true marks the editor action as handled.
            return true; // returns false if you need the keyboard to be closed after clicking done button, 
        }
        #endregion

        /// <summary>
        /// show back arrow if the fragment was inside navigation tab bar
        /// </summary>
        public void UpdateNaveBar()
        {
            // ShowsBackButton is always true, so this always invalidates the menu, and Android
            // then calls OnCreateOptionsMenu again.
            if (!ShowsBackButton)
                return;

            Activity.InvalidateOptionsMenu();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Because ShowsBackButton is always true, the base menu is never built here.
            if (ShowsBackButton)
                return;

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnBackPressed()
        {
            // The back press is routed to the view model's CancelCommand.
            ViewModel.CancelCommand.Execute();
            return false;
        }
    }
}
