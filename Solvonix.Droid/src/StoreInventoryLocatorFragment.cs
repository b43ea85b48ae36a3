/*
 * Shows a store search either as a list or on a Google map, and two tabs switch between them by
 * toggling visibility. The map fragment and its binding source are made once in OnCreate. The map
 * is attached as a child fragment after the first layout pass, and OnMapReady then hands back the
 * GoogleMap. View-model values reach this fragment through bound properties whose setters push
 * them into views. Location changes and resumes recentre the camera. A keyboard search action runs
 * the view model's find-stores command.
 */
using System;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using Android.Gms.Maps;
using Android.Locations;
using System.Diagnostics;
using Android.App;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using System.Linq.Expressions;
using Solvonix.Core.Resources.Localization;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using AndroidX.CardView.Widget;
using Android.Graphics;
using MvvmCross.Platforms.Android.Views;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using MvvmCross.WeakSubscription;
using MvvmCross;
using System.ComponentModel;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class StoreInventoryLocatorFragment : BaseRecyclerViewFragment<StoreInventoryLocatorViewModel>,
        ViewTreeObserver.IOnGlobalLayoutListener,
        TabLayout.IOnTabSelectedListener,
        TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Tag values double as tab positions because the map tab is added before the list tab, so
        /// GetTabAt(_selectedTab) finds the matching tab.
        /// </summary>
        const int _mapTag = 0;
        const int _listTag = 1;

        /// <summary>
        /// Stays false through the first OnResume, so the permission check only runs on later
        /// resumes.
        /// </summary>
        bool _isFragmentLoaded;
        const int _usaZoomLevel = 3;

        /// <summary>
        /// Both fields are created together only when _manager is null, so one map fragment is
        /// reused for the life of this fragment instance.
        /// </summary>
        SupportMapFragment _mapFragment;
        StoreLocatorMapViewDataBindingSource _manager;

        /// <summary>
        /// Null until OnMapReady runs, and reset whenever a fresh map fragment is attached.
        /// </summary>
        GoogleMap _googleMap;

        protected override int FragmentId => Resource.Layout.fragment_storeinventorylocator;

        IDisposable _locationChangedToken;

        [InjectView(Resource.Id.tabs)]
        TabLayout _tablLayout;

        [InjectView(Resource.Id.storeinventorylocator_maprelativelayout)]
        RelativeLayout _mapContainer;

        [InjectView(Resource.Id.storeinventorylocator_searchfield)]
        EditText _searchField;

        [InjectView(Resource.Id.storeinventorylocator_filterbutton)]
        Button _filterButton;

        /// <summary>
        /// Kept on the fragment instance, so a recreated view reopens on the last tab shown; it
        /// starts on the list.
        /// </summary>
        int _selectedTab = _listTag;

        /// <summary>
        /// A new adapter is built on every read of this property.
        /// </summary>
        protected override MvvmCross.DroidX.RecyclerView.IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        LatLng _centerOfUsa => new LatLng(39.5, -98.35);

        public override bool ShouldShowBackButton => true;

        bool _isLocationEnabled;
        /// <summary>
        /// Setting it to true turns on the map's location layer only once the map exists; false
        /// changes nothing here, and OnMapReady applies the stored value later.
        /// </summary>
        public bool IsLocationEnabled
        {
            get => _isLocationEnabled;
            set
            {
                _isLocationEnabled = value;
                if (value)
                {
                    EnableGoogleMapMyLcoationEnabled();
                }
            }
        }


        string _searchText;
        /// <summary>
        /// The setter writes straight into the injected EditText, so this binding must be applied
        /// after injection in OnCreateView.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                UpdateSearchText();
            }
        }


        bool _showsBackButton;
        /// <summary>
        /// Invalidating the options menu makes OnCreateOptionsMenu run again with the new value.
        /// </summary>
        public bool ShowsBackButton
        {
            get => _showsBackButton;
            set
            {
                _showsBackButton = value;
                UpdateNaveBar();
            }
        }

        protected override bool EnablePullToRefresh => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (_manager == null)
            {
                _mapFragment = SupportMapFragment.NewInstance();
                _manager = new StoreLocatorMapViewDataBindingSource(_mapFragment, Activity.LayoutInflater, OnMapReady);
            }

            // Subscribes weakly to CurrentLocation; the token must stay referenced or the
            // subscription can be lost.
            _locationChangedToken = ViewModel.WeakSubscribe(() => ViewModel.CurrentLocation, OnPositionChanged);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // Attaching the map is deferred until the first global layout, when map_container has
            // been laid out.
            view.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            _filterButton.Visibility = ViewStates.Gone;

            this.CreateBinding(_manager).For(v => v.ItemsSource).To((StoreLocatorViewModel vm) => vm.ListItems).Apply();
            this.CreateBinding(_manager).For(v => v.MapAnnotationClicked).To((StoreLocatorViewModel vm) => vm.MapViewAnnotationClicked).Apply();
            this.CreateBinding(_manager).For(v => v.MapViewCameraChanged).To((StoreLocatorViewModel vm) => vm.MapViewDraggedCommand).Apply();

            _tablLayout.AddTab(_tablLayout.NewTab().SetText(Core.Resources.Localization.strings.Map).SetTag(_mapTag));
            _tablLayout.AddTab(_tablLayout.NewTab().SetText(Core.Resources.Localization.strings.List).SetTag(_listTag));

            _searchField.SetOnEditorActionListener(this);

            _tablLayout.AddOnTabSelectedListener(this);

            // TabLayout auto-selects the first added tab, so Select() fires OnTabSelected only
            // when the stored tab is the list. The explicit SelectTab call also covers the map
            // case, where no callback fires.
            _tablLayout.GetTabAt(_selectedTab).Select();
            SelectTab(_selectedTab);

            // Applying these bindings runs the setters at once, for example copying the current
            // SearchText into the field.
            this.CreateBinding(this).For(v => v.IsLocationEnabled).To((StoreLocatorViewModel vm) => vm.IsLocationEnabled).Apply();
            this.CreateBinding(this).For(v => v.SearchText).To((StoreLocatorViewModel vm) => vm.SearchText).Apply();
            this.CreateBinding(this).For(v => v.ShowsBackButton).To((StoreLocatorViewModel vm) => vm.ShowsBackButton).Apply();
            return view;
        }

        /// <summary>
        /// On resumes after the first, it asks the view model whether location permission changed
        /// and recentres if it did.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            if (_isFragmentLoaded)
            {
                var hasLocationChanged = await ViewModel.HasLocationPermissionChanged();
                if (hasLocationChanged)
                {
                    ViewModel.CenterToMyLocationCommand.Execute();
                }
            }
            _isFragmentLoaded = true;
        }

        public override void OnDestroyView()
        {
            // Null-conditional because the view may have been torn down before injection.
            _tablLayout?.RemoveOnTabSelectedListener(this);
            this.ClearAllBindings();
            base.OnDestroyView();
        }

        /// <summary>
        /// Runs once, because the listener removes itself. The map fragment is added under its type
        /// name only when absent, so a recreated view keeps the existing child.
        /// </summary>
        public void OnGlobalLayout()
        {
            if (View != null)
            {
                View.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }

            var mapFragment = ChildFragmentManager.FindFragmentByTag(typeof(SupportMapFragment).Name);
            if (mapFragment == null)
            {
                _googleMap = null;
                var transaction = ChildFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.map_container, _mapFragment, typeof(SupportMapFragment).Name);
                transaction.Commit();
            }
        }

        void UpdateSearchText()
        {
            _searchField.Text = SearchText;
        }

        void EnableGoogleMapMyLcoationEnabled()
        {
            if (_googleMap != null)
            {
                _googleMap.MyLocationEnabled = true;
            }
        }

        /// <summary>
        /// Disables the built-in location button and toolbar, and frames the USA at zoom 3. It then
        /// calls OnPositionChanged, which zooms to the current location at level 10 if one is
        /// known.
        /// </summary>
        public void OnMapReady(GoogleMap gm)
        {
            _googleMap = gm;

            gm.UiSettings.MyLocationButtonEnabled = false;
            gm.MyLocationEnabled = IsLocationEnabled;
            gm.UiSettings.MapToolbarEnabled = false;
            gm.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(_centerOfUsa, _usaZoomLevel));

            OnPositionChanged(null, null);
        }

        /// <summary>
        /// Returns early without a location or a map. OnMapReady calls it again, so a location that
        /// arrived before the map still gets shown.
        /// </summary>
        void OnPositionChanged(object sender, PropertyChangedEventArgs e)
        {
            var location = ViewModel.CurrentLocation;
            if (location == null)
            {
                return;
            }

            if (location != null && _googleMap != null)
            {
                _manager.SetCurrentPosition(location);

                _googleMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(location.Latitude, location.Longitude), 10));
            }
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            SelectTab((int)tab.Tag);
        }

        /// <summary>
        /// Invisible rather than Gone keeps both views laid out. A tag other than the two known
        /// values hides nothing but is still stored.
        /// </summary>
        void SelectTab(int tag)
        {
            if (tag.Equals(_mapTag))
            {
                RecyclerView.Visibility = ViewStates.Invisible;
                _mapContainer.Visibility = ViewStates.Visible;
            }
            else if (tag.Equals(_listTag))
            {
                RecyclerView.Visibility = ViewStates.Visible;
                _mapContainer.Visibility = ViewStates.Invisible;
            }

            _selectedTab = tag;
        }
        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        /// <summary>
        /// Enter counts only on key-down, so one press starts one search. Returning true consumes
        /// every editor action, including ones that start no search.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search || (e != null && e.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Down))
            {
                // The manager's dragged flag is cleared before the search command runs.
                _manager.SetUserCameraDragged(false);

				ViewModel?.FindStoresCommand.Execute(v.Text);

                // Any failure while hiding the keyboard is swallowed, so the search already
                // started is unaffected.
                try
                {
                    var imm = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(v.WindowToken, HideSoftInputFlags.None);
                }
                catch
                {
                }
            }
            return true;
        }

        public void UpdateNaveBar()
        {
            Activity.InvalidateOptionsMenu();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // While the back button is shown, the base menu is not built.
            if (ShowsBackButton)
            {
                return;
            }

            base.OnCreateOptionsMenu(menu, inflater);
        }
    }
}
