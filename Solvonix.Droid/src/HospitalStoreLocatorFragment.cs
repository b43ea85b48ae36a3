/*
 * Shows hospital store locations either as a list or on a Google map, switched by a two-tab
 * layout, with a search field that runs the view model's find command. OnCreate builds the map
 * fragment and its binding source once. The map fragment is attached as a child on the first
 * global layout. OnMapReady then stores the map, frames the US and recenters on the current
 * location if one is known. A weak subscription recenters the map on later CurrentLocation
 * changes. Items, marker taps, camera moves, the location flag and the search text are bound from
 * the view model, and the back key runs the cancel command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.DroidX.RecyclerView;
using Android.Gms.Maps;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Plugin.Visibility;
using AndroidX.Fragment.App;
using Android.App;
using Android.Content;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Droid.Views;
using MvvmCross.WeakSubscription;
using Xamarin.Essentials;
using Android.Gms.Maps.Model;
using Android.Views.InputMethods;
using Solvonix.Droid;
using Solvonix.Core;
using Color = Android.Graphics.Color;
using MvvmCross.Base;

namespace Solvonix.Droid
{
    [ModalPresentation(useTransparentBackground: true)]
    public class HospitalStoreLocatorFragment : BaseRecyclerViewFragment<HospitalStoreLocatorViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, TabLayout.IOnTabSelectedListener, TextView.IOnEditorActionListener, IFragmentShowsBackButton
    {
        /// <summary>
        /// The tags double as tab indexes, because the map tab is added first and the list tab
        /// second, so GetTabAt(_selectedTab) finds the matching tab.
        /// </summary>
        private const int _mapTag = 0;
        private const int _listTag = 1;
        protected override int FragmentId => Resource.Layout.fragment_store_locator;
        
        /// <summary>
        /// Each read builds a new adapter from the fragment's binding context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
        /// <summary>
        /// Stays false until the first OnResume ends, so the permission check runs only on later
        /// resumes.
        /// </summary>
        private bool _isFragmentLoaded;
        private const int _usaZoomLevel = 3;
        private SupportMapFragment _mapFragment;
        private StoreLocatorMapViewDataBindingSource _manager;
        private GoogleMap _googleMap;
        private IDisposable _locationChangedToken;
        /// <summary>
        /// Roughly the middle of the contiguous US. It is shown at zoom 3 before any current
        /// location is known.
        /// </summary>
        private LatLng _centerOfUsa => new LatLng(39.50, -98.35);

        [InjectView(Resource.Id.storeLocatorTabLayout)] TabLayout _tablLayout;
        [InjectView(Resource.Id.store_locator_map_view)] RelativeLayout _mapContainer;
        [InjectView(Resource.Id.store_locator_search_bar)] EditText _searchField;
        [InjectView(Resource.Id.filter_button)] Button _filterButton;

        private bool _isLocationEnabled;
        /// <summary>
        /// Turning this on enables the map's my-location layer at once if the map exists; otherwise
        /// OnMapReady applies the stored value. Setting it false only records the value and leaves
        /// the map as it is.
        /// </summary>
        public bool IsLocationEnabled
        {
            set
            {
                _isLocationEnabled = value;
                if (value)
                    EnableGoogleMapMyLcoationEnabled();
            }
            get => _isLocationEnabled;
        }

        private string _searchText;
        /// <summary>
        /// Every set copies the value into the search field, so the injected field must already
        /// exist. It does, because the binding is applied at the end of OnCreateView.
        /// </summary>
        public string SearchText
        {
            set
            {
                _searchText = value;
                UpdateSearchText();
            }
            get => _searchText;
        }
        public bool ShowsBackButton => true;
        /// <summary>
        /// Starts on the list and keeps the last tab for as long as this fragment instance lives,
        /// so a recreated view reopens on it.
        /// </summary>
        private int _selectedTab = _listTag;
        protected override bool EnablePullToRefresh => false;

        public HospitalStoreLocatorFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The null check keeps one map fragment and binding source for the life of this
            // instance.
            if (_manager == null)
            {

                _mapFragment = SupportMapFragment.NewInstance();
                _manager = new StoreLocatorMapViewDataBindingSource(_mapFragment, Activity.LayoutInflater, OnMapReady);
            }


            // The token is kept in a field so the weak subscription is not collected while the
            // fragment lives.
            _locationChangedToken = ViewModel.WeakSubscribe(() => ViewModel.CurrentLocation,
                                                            OnPositionChanged);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View returnView = base.OnCreateView(inflater, container, savedInstanceState);

            // The map fragment is added after the first layout pass, and OnGlobalLayout then
            // unregisters this listener.
            returnView.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            _filterButton.Visibility = ViewStates.Gone;

            // These three bindings feed the map binding source: the items, the marker taps and the
            // camera moves.
            this.CreateBinding(_manager).For(s => s.ItemsSource).To<StoreLocatorViewModel>(vm => vm.ListItems).Apply();
            this.CreateBinding(_manager).For(s => s.MapAnnotationClicked).To<StoreLocatorViewModel>(vm => vm.MapViewAnnotationClicked).Apply();
            this.CreateBinding(_manager).For(s => s.MapViewCameraChanged).To<StoreLocatorViewModel>(vm => vm.MapViewDraggedCommand).Apply();

            _tablLayout.AddTab(_tablLayout.NewTab().SetText(Core.Resources.Localization.strings.Map).SetTag(_mapTag));
            _tablLayout.AddTab(_tablLayout.NewTab().SetText(Core.Resources.Localization.strings.List).SetTag(_listTag));

            _searchField.SetOnEditorActionListener(this);

            _tablLayout.AddOnTabSelectedListener(this);
            // Selecting the remembered tab and running SelectTab sets which of the list and map is
            // visible; the first time it opens on the list.
            _tablLayout.GetTabAt(_selectedTab).Select();
            // Still needed when the map tab is remembered. TabLayout auto-selects the first tab
            // added, so Select only fires OnTabReselected, which does nothing.
            SelectTab(_selectedTab);
            
            // If IsLocationEnabled arrives true before the map is ready, it is only stored until
            // OnMapReady.
            this.CreateBinding(this).For(p => p.IsLocationEnabled).To<StoreLocatorViewModel>(vm => vm.IsLocationEnabled).Apply();
            this.CreateBinding(this).For(p => p.SearchText).To<StoreLocatorViewModel>(vm => vm.SearchText).Apply();
            
            return returnView;
        }
        
        /// <summary>
        /// As async void, the awaited permission check finishes after OnResume returns. If location
        /// permission changed while the app was away, the map recenters on the user.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            if (_isFragmentLoaded)
            {
                var permissionChanged = await ViewModel.HasLocationPermissionChanged();

                if(permissionChanged)
                {
                    ViewModel.CenterToMyLocationCommand.Execute();
                }
            }

            _isFragmentLoaded = true;
        }
        
        public override void OnDestroyView()
        {
            _tablLayout?.RemoveOnTabSelectedListener(this);
            // Clearing the bindings stops the view model from pushing values into views that are
            // being destroyed.
            this.ClearAllBindings();
            base.OnDestroyView();
        }
        
        /// <summary>
        /// It runs once for each created view. The map fragment is added under its type name only
        /// if the child manager holds none, so a recreated view keeps an existing map. On adding,
        /// _googleMap is cleared until OnMapReady supplies the new map.
        /// </summary>
        public void OnGlobalLayout()
        {
            // remove this callback since we are only using it for view layout purposes
            if (View != null)
                View?.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            var googleMapFragmentTransaction = ChildFragmentManager.FindFragmentByTag(typeof(SupportMapFragment).Name);
            if (googleMapFragmentTransaction == null)
            {
                _googleMap = null;

                var fragmentTransaction = ChildFragmentManager.BeginTransaction();
                fragmentTransaction.Add(Resource.Id.store_locator_map_view, _mapFragment, typeof(SupportMapFragment).Name);
                fragmentTransaction.Commit();
            }

        }

        void UpdateSearchText()
        {
            _searchField.Text = SearchText;
        }

        void EnableGoogleMapMyLcoationEnabled()
        {
            if (_googleMap != null)
                _googleMap.MyLocationEnabled = true;
        }

        /// <summary>
        /// Invoked through the binding source once the map is ready. It hides the built-in location
        /// button and the map toolbar, applies the stored location flag and frames the US at zoom
        /// 3. It then calls OnPositionChanged, so a known location replaces that framing with a
        /// zoom-10 view.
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
        /// Shared by the CurrentLocation subscription and OnMapReady, which passes nulls. It acts
        /// only once both a location and the map exist, so whichever arrives second does the
        /// centering.
        /// </summary>
        void OnPositionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var position = ViewModel.CurrentLocation;
            if (position == null)
                return;
            
            {
                if (position != null && _googleMap != null)
                {
                    _manager.SetCurrentPosition(position);
                    _googleMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(position.Latitude, position.Longitude), 10));
                }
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
        /// Invisible rather than Gone keeps the hidden pane's layout size. An unknown tag changes
        /// no visibility but is still stored.
        /// </summary>
        private void SelectTab(int tag)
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
        /// Searches on the keyboard Search action or an Enter key-down. First it clears the binding
        /// source's user-dragged flag, then passes the field text to FindStoresCommand. Errors
        /// while hiding the keyboard are ignored, because the search has already been sent. Every
        /// editor action is reported as handled, including ones that start no search.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // If triggered by an enter key, this is the event; otherwise, this is null.
            if (actionId == ImeAction.Search ||
                    e != null && e.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Down)
            {
                _manager.SetUserCameraDragged(false);
                ViewModel?.FindStoresCommand.Execute(v.Text);
                try
                {
                    // Hides the keyboard after search submitted
                    InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

                    imm.HideSoftInputFromWindow(v.WindowToken, 0);
                }
                catch { }
            }
            // Return true if you have consumed the action, else false.
            return true;
        }

        /// <summary>
        /// ShowsBackButton is constant true, so this always invalidates the options menu.
        /// </summary>
        public void UpdateNaveBar()
        {
            if (ShowsBackButton == false)
                return;

            Activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// With ShowsBackButton true, the base menu is never created.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (ShowsBackButton == true)
                return;

            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// After running the cancel command it returns false, so the press is reported as not
        /// consumed here.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.CancelCommand.Execute();
            return false;
        }
    }
}
