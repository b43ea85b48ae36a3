/*
 * Draws map markers for a bound collection of store view models on a Google map, and turns marker
 * and camera events into view-model commands. OnElementChanged copies the items source and two
 * commands from the MapComponent. Changes to that collection add, remove or redraw markers, which
 * are kept in the Markers dictionary keyed by item. Markers can only be drawn once OnMapReady has
 * stored the GoogleMap, and OnMapReady then redraws everything, so items set earlier just wait.
 * The _userDraggedCamera flag is shared by the camera listeners and AddAnnotations: a user gesture
 * reports the new region to the view model and stops automatic recentering on the next batch of
 * markers.
 */
using System;
using Android.Content;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;
using Xamarin.Forms.Maps;
using MvvmCross.WeakSubscription;
using System.ComponentModel;
using System.Collections.Specialized;
using Android.Gms.Maps.Model;
using System.Collections.Generic;
using MvvmCross.Binding.Extensions;
using Android.Gms.Maps;
using System.Windows.Input;
using Solvonix.Core;
using System.Collections;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.App;
using Android.Runtime;
using MvvmCross;
using MvvmCross.Navigation;

namespace Solvonix.Droid
{
    /// <summary>
    /// Acts as its own info window adapter and camera listener; OnMapReady registers this instance
    /// for each of those roles.
    /// </summary>
    public class MapComponentRenderer : MapRenderer, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnCameraMoveStartedListener, GoogleMap.IOnCameraMoveCanceledListener
	{
        private const int _usaZoomLevel = 3;
        /// <summary>
        /// Used as a radius in miles, not as a zoom level: regions built with it span 10 miles from
        /// their center.
        /// </summary>
        public const float DefaultZoomLevel = 10;

        private readonly System.Action<GoogleMap> _onMapReady;

        /// <summary>
        /// True after a camera move started by a user gesture and false after any other move;
        /// AddAnnotations skips recentering while it is true and clears it afterwards.
        /// </summary>
        protected bool _userDraggedCamera;

        private IEnumerable _mapitemsSource;

        private MapComponent _mapComponent;

        private GoogleMap _googleMap;
        /// <summary>
        /// Last known device location, refreshed by OnPositionChanged; AddAnnotations centers on it
        /// when a batch has no items.
        /// </summary>
        protected Xamarin.Essentials.Location _currentPosition;
        /// <summary>
        /// Weak collection-changed subscription on the current items source; it is disposed when
        /// the source is replaced or the renderer is disposed.
        /// </summary>
        private IDisposable _subscription;

		public ICommand MapViewCameraChanged { get; set; }
        public ICommand MapAnnotationClicked { get; set; }

        LatLng _centerOfUsa => new LatLng(39.50, -98.35);

        public IEnumerable MapItemsSource
        {
            get => _mapitemsSource;
            // Assigning the same instance again does nothing, because SetItemsSource compares
            // references first.
            set => SetItemsSource(value);
        }

        /// <summary>
        /// Maps each bound item to the marker drawn for it. Removal looks markers up by item, and
        /// GetItemAt searches the entries the other way, by marker id.
        /// </summary>
        public Dictionary<object, Marker> Markers = new Dictionary<object, Marker>();

		public MapComponentRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);

            var oldMk = e.OldElement;
            var newMk = e.NewElement;

            if (newMk != null)
            {
                // The cast throws if the element is not a MapComponent. Setting MapItemsSource
                // here draws nothing while the map is not ready; OnMapReady does the drawing
                // later.
                _mapComponent = (MapComponent)newMk;
                MapItemsSource = _mapComponent.MapItemSource;
                MapViewCameraChanged = _mapComponent.MapViewCameraChangeCommand;
                MapAnnotationClicked = _mapComponent.MapAnnotationClicked;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (sender == null)
            {
                return;
            }
            var mapComponent = (MapComponent)sender;

            // These strings must match the MapComponent property names exactly, since they are
            // compared as literals.
            if (e.PropertyName == "IsLocationEnabled")
            {
                EnableGoogleMapMyLcoationEnabled();
            }
            if (e.PropertyName == "MapItemSource")
            {
                MapItemsSource = mapComponent.MapItemSource;
            }
            if (e.PropertyName == "CurrentLocation")
            {
                // Both arguments are ignored; the method reads the location straight from the
                // component.
                OnPositionChanged(null, null);
            }
        }
        private void EnableGoogleMapMyLcoationEnabled()
        {
            if (_googleMap != null)
            {
                _googleMap.MyLocationEnabled = true;
            }
        }

        /// <summary>
        /// Stores the component's current location and moves the map to a 10-mile region around it.
        /// It does nothing while the location is null or the map is not ready, and any exception is
        /// written to debug output instead of propagating.
        /// </summary>
        private void OnPositionChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                var p = _mapComponent.CurrentLocation;
                if (p == null)
                {
                    return;
                }

                if (p != null && _googleMap != null)
                {
                    SetCurrentPosition(p);
                    var region = MapSpan.FromCenterAndRadius(new Position(p.Latitude, p.Longitude), Distance.FromMiles(DefaultZoomLevel));
                    _mapComponent.MoveToRegion(region);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        public void SetCurrentPosition(Xamarin.Essentials.Location p)
        {
            _currentPosition = p;
        }

        public void SetUserCameraDragged(bool val)
        {
            _userDraggedCamera = val;
        }

        private void OnInfoWindowClicked(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            // Maps the clicked marker back to its item; a marker not in Markers yields null, and
            // no command runs.
            OnInfoWindowClicked(GetItemAt(e.Marker));
        }

        protected virtual void OnInfoWindowClicked(object item)
        {
            // Only BaseCellViewModel items trigger MapAnnotationClicked, with the item itself as
            // the command parameter.
            var storecell = item as BaseCellViewModel;
            if (storecell != null)
            {
                ExecuteCommand(MapAnnotationClicked, storecell);
            }
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (_mapitemsSource == value)
            {
                return;
            }

            // The old subscription goes first, so changes on the previous collection no longer
            // reach this renderer once it is replaced.
            _subscription?.Dispose();
            _subscription = null;

            _mapitemsSource = value;
            // Redraws every marker from the new source; before the map is ready this returns at
            // once.
            ReloadAllAnnotations();

            if (_mapitemsSource is INotifyCollectionChanged notifyCollection)
            {
                // Only observable collections are watched; a plain enumerable is drawn once, and
                // later edits to it are not seen.
                _subscription = notifyCollection.WeakSubscribe(OnItemsSourceCollectionChanged);
            }
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddAnnotations(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveAnnotations(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveAnnotations(e.OldItems);
                    AddAnnotations(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    ReloadAllAnnotations();
                    break;
                // Order changes need no marker work, since a marker's position comes from its
                // item, not from its index.
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    // Any other action value throws.
                    throw new System.ArgumentOutOfRangeException();
            }
        }


        protected virtual void ReloadAllAnnotations()
        {
            if (_googleMap == null)
            {
                return;
            }

            if (Markers != null && _googleMap != null)
            {
                foreach (var pin in Markers)
                {
                    var marker = pin.Value;
                    var handle = marker.Handle;

                    // Remove is only called on markers whose Java peer still has a handle; the
                    // others are skipped.
                    if (handle != System.IntPtr.Zero)
                        marker.Remove();
                }
                // The dictionary is emptied even for skipped markers, so the redraw below starts
                // with no tracked items.
                Markers.Clear();
            }

            if (_mapitemsSource == null)
            {
                return;
            }

            // The whole source goes through AddAnnotations, which also recenters the camera unless
            // the user has dragged it.
            AddAnnotations(_mapitemsSource);
        }

        private MarkerOptions CreateAnnotation(object item)
        {
            var pin = new MarkerOptions();

            // Items that are not StoreCellViewModel get MarkerOptions with no position, icon or
            // title set, and AddAnnotationFor still adds and tracks a marker for them.
            var point = item as StoreCellViewModel;
            
            if (point != null)
            {

                int storeIconId = Resource.Drawable.megaphone_1;

                // A store marked IsMyStore gets the map_recenter icon; every other store,
                // unleashed or not, keeps megaphone_1.
                if (point.IsMyStore)
                {
                    storeIconId = Resource.Drawable.map_recenter;
                }
                else if (point.IsUnleashed)
                {
                    storeIconId = Resource.Drawable.megaphone_1;
                }

                pin.SetPosition(new LatLng(point.Latitude, point.Longitude));
                pin.SetIcon(BitmapDescriptorFactory.FromResource(storeIconId));
                // A store named Downtown is titled "Downtown Store.".
                pin.SetTitle(point.StoreName + " Store.");
            }

            return pin;
        }

        protected virtual void RemoveAnnotations(IEnumerable oldItems)
        {
            foreach (var oldItem in oldItems)
            {
                RemoveAnnotationFor(oldItem);
            }
        }

        protected virtual void RemoveAnnotationFor(object item)
        {
            // Does nothing if the item has no marker.
            if (!Markers.TryGetValue(item, out var pin))
            {
                return;
            }
            pin.Remove();
            Markers.Remove(item);
        }

        protected virtual void AddAnnotations(IEnumerable newItems)
        {
            // Markers already drawn stay tracked, so they can still be looked up or removed.
            foreach (var newItem in newItems)
            {
                AddAnnotationFor(newItem);
            }


            // Recentering looks only at the items in this batch: after one store is added, the
            // camera centers on that store with a 10-mile radius.
            if (!_userDraggedCamera)
            {
                var builder = new LatLngBounds.Builder();

                if (newItems.Count() == 0)
                {
                    // With an empty batch and no known location, this returns before the flag
                    // reset at the end, so _userDraggedCamera keeps its value.
                    if (_currentPosition == null)
                        return;

                    builder.Include(new LatLng(_currentPosition.Latitude, _currentPosition.Longitude));
                }
                else
                {
                    foreach (var item in newItems)
                    {
                        // Only StoreCellViewModel items add a point to the bounds.
                        var point = item as StoreCellViewModel;

                        if (point != null)
                        {
                            var p = new LatLng(point.Latitude, point.Longitude);
                            builder.Include(p);
                        }
                    }
                }

                // The center of the bounding box: stores at (32, -117) and (34, -119) give (33,
                // -118).
                LatLng center = builder.Build().Center;

                var region = MapSpan.FromCenterAndRadius(new Position(center.Latitude, center.Longitude), Distance.FromMiles(DefaultZoomLevel));
                _mapComponent.MoveToRegion(region);
            }

            // Cleared so that the next batch recenters unless another gesture comes first.
            _userDraggedCamera = false;
        }

        protected virtual void AddAnnotationFor(object item)
        {
            var markerOptions = CreateAnnotation(item);

            // Before OnMapReady nothing is drawn; OnMapReady reloads all markers.
            if (_googleMap == null)
            {
                return;
            }

            // The indexer keeps one entry per item, holding the latest marker drawn for it.
            Markers[item] = _googleMap.AddMarker(markerOptions);
        }

        protected override void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap == null)
            {
                return;
            }

            //saved for use in add annotation (nees it ready)
            _googleMap = googleMap;

            // The built-in my-location button and the map toolbar are hidden; the location dot
            // follows the component's IsLocationEnabled.
            googleMap.UiSettings.MyLocationButtonEnabled = false;
            googleMap.MyLocationEnabled = _mapComponent.IsLocationEnabled;
            googleMap.UiSettings.MapToolbarEnabled = false;
            
            _onMapReady?.Invoke(googleMap);

            // Removing before adding keeps only one handler attached if OnMapReady runs more than
            // once.
            googleMap.InfoWindowClick -= OnInfoWindowClicked;
            googleMap.InfoWindowClick += OnInfoWindowClicked;
            // Registers this renderer as the info window adapter and for three camera events;
            // OnCameraMoveStarted sets the flag that the other two read.
            googleMap.SetInfoWindowAdapter(this);
            googleMap.SetOnCameraIdleListener(this);
            googleMap.SetOnCameraMoveCanceledListener(this);
            googleMap.SetOnCameraMoveStartedListener(this);

            // The position is applied before the reload so that an empty source can still center
            // on the device location in AddAnnotations.
            OnPositionChanged(null, null);
            ReloadAllAnnotations();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _subscription?.Dispose();
                _subscription = null;
                _mapitemsSource = null;
                // Tracked markers and the items source are released along with the subscription,
                // and the click handler is detached before the map reference is dropped.
                Markers?.Clear();
                Markers = null;

                if (_googleMap != null)
                {
                    _googleMap.InfoWindowClick -= OnInfoWindowClicked;
                    _googleMap = null;
                }
            }

            base.Dispose(disposing);
        }

        public Android.Views.View GetInfoContents(Marker marker)
        {
            // Google Maps asks GetInfoWindow first; it returns null, so the default frame is kept
            // and this method supplies the contents.
            var item = GetItemAt(marker);
            return GetInfoContents(item, marker);
        }

        public Android.Views.View GetInfoWindow(Marker marker)
        {
            var item = GetItemAt(marker);
            return GetInfoWindow(item, marker);
        }

        public virtual Android.Views.View GetInfoContents(object item, Marker marker)
        {
            View inforView = null;
            var cell = item as StoreCellViewModel;

            if (cell != null)
            {
                var inflater = Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
                if (inflater != null)
                {
                    var view = inflater.Inflate(Resource.Layout.store_card_map_view, null);
                    // Unleashed stores show membership_icon and the others icon_store, a different
                    // rule from the marker icons in CreateAnnotation.
                    view.FindViewById<ImageView>(Resource.Id.image).SetImageResource(cell.IsUnleashed ? Resource.Drawable.membership_icon : Resource.Drawable.icon_store);
                    view.FindViewById<TextView>(Resource.Id.title).Text = cell.StoreName;
                    inforView = view;
                }
                else
                {
                    // A null return leaves the map's default contents, which show the marker
                    // title.
                    return null;
                }
            }
            // Items other than StoreCellViewModel return null and get the default contents.
            return inforView;
        }

        public virtual Android.Views.View GetInfoWindow(object item, Marker marker)
        {
            // Subclasses can return a complete custom window here instead.
            return null;
        }

        protected virtual object GetItemAt(Marker annotation)
        {
            // A linear scan over Markers; a marker that is not found returns null, which callers
            // pass on as no item.
            var annotationId = annotation.Id;

            //match on id so that windows get the same pin they were opened for
            foreach(KeyValuePair<object, Marker> kvp in Markers)
            {
                var id = kvp.Value.Id;

                if(id == annotationId)
                {
                    return kvp.Key;
                }
            }

            return null;
        }

        public void OnCameraIdle()
        {
            // Only gesture-driven moves reach the view model; programmatic moves such as
            // MoveToRegion leave the flag false and report nothing.
            if (_userDraggedCamera)
            {
                DispatchMapCameraChanged();
            }
        }

        public void OnCameraMoveStarted(int reason)
        {
            switch (reason)
            {
                case GoogleMap.OnCameraMoveStartedListener.ReasonGesture: // user drag
                    _userDraggedCamera = true;
                    break;
                // Moves started by the API or by app animations clear the flag.
                default:
                    _userDraggedCamera = false;
                    break;
            }
        }

        public void OnCameraMoveCanceled()
        {
            // A cancelled gesture is reported like a finished one, using the camera where it
            // stopped.
            if (_userDraggedCamera)
            {
                DispatchMapCameraChanged();
            }
        }

        private void DispatchMapCameraChanged()
        {
			// Reached only from camera listeners, which OnMapReady registers after it has stored
			// _googleMap.
			var camera = _googleMap.CameraPosition;
            var bounds = _googleMap.Projection.VisibleRegion.LatLngBounds;

			var location = new Xamarin.Essentials.Location
			{
				Latitude = camera.Target.Latitude,
                Longitude = camera.Target.Longitude
			};

            // Distance between the north-east and south-west corners of the visible region, in
            // miles.
            var dist = GeolocationHelpers.Distance(bounds.Northeast.Latitude,
                bounds.Northeast.Longitude,
                bounds.Southwest.Latitude,
                bounds.Southwest.Longitude,
                GeolocationHelpers.Unit.Miles);

            // Half of that diagonal, times 1000: a 6-mile diagonal gives 3000.
            var radius = (dist / 2) * 1000;

			ExecuteCommand(MapViewCameraChanged, new MapViewRegionChangedArgs
			{
                Position = location,
                Radius = radius
			});
        }

        protected virtual void ExecuteCommand(ICommand command, object parameter)
		{
			// A null command, or one that refuses the parameter, is skipped silently.
			if (command?.CanExecute(parameter) != true)
			{
				return;
			}

			command.Execute(parameter);
		}
    }

}
