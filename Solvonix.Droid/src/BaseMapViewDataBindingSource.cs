/*
 * Keeps Google Map markers in step with a bound item collection and turns map events into ICommand
 * calls. The constructor requests the map. OnMapReady then stores it, rebuilds markers from
 * ItemsSource, and registers this object as the info-window adapter and camera listener. Setting
 * ItemsSource, or a collection-change event, adds and removes markers through the virtual
 * annotation methods, and Markers maps each item to its marker. Subclasses supply CreateAnnotation
 * and may override the info-window views. MapViewCameraChanged fires only after a gesture-started
 * move, and info-window clicks fire MapAnnotationClicked.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;

using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.WeakSubscription;

using Solvonix.Core;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;

using Xamarin.Essentials;

namespace Solvonix.Droid
{
    public abstract class BaseMapViewDataBindingSource : Java.Lang.Object, IOnMapReadyCallback, GoogleMap.IInfoWindowAdapter,
        GoogleMap.IOnCameraIdleListener, GoogleMap.IOnCameraMoveStartedListener, GoogleMap.IOnCameraMoveCanceledListener
    {
        #region Private Properties

        /// <summary>
        /// Optional callback invoked from OnMapReady after markers have been rebuilt from the
        /// current source.
        /// </summary>
        private readonly Action<GoogleMap> _onMapReady;
        /// <summary>
        /// Null until OnMapReady; ReloadAllAnnotations skips its work while it is null.
        /// </summary>
        protected GoogleMap _mapView;

        private IEnumerable _itemsSource;
        private IDisposable _subscription;
        /// <summary>
        /// Set true when a camera move starts from a gesture and false for any other start reason;
        /// it gates the camera-changed command.
        /// </summary>
        protected bool _userDraggedCamera;

        #endregion

        #region Protected Properties

        protected LayoutInflater _layoutInflater;
        protected SupportMapFragment _mapFragment;

        protected Location _currentPosition;
        #endregion

        #region Commands
        /// <summary>
        /// MvvmCross assigns null here when the binding is torn down, which through SetItemsSource
        /// removes all markers and disposes the collection subscription.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public ICommand PostionChangedCommand { get; set; }
        public ICommand MapViewCameraChanged { get; set; }
        public ICommand MapAnnotationClicked { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Keys are the bound items, compared with their own equality; values are the markers drawn
        /// for them. Cleared and set to null on dispose.
        /// </summary>
        public Dictionary<object, Marker> Markers = new Dictionary<object, Marker>();
        #endregion

        #region  Constructors
        /// <summary>
        /// GetMapAsync delivers the map later to OnMapReady on this object, so no markers can be
        /// drawn during construction.
        /// </summary>
        protected BaseMapViewDataBindingSource(SupportMapFragment mapView, LayoutInflater layoutInflater, Action<GoogleMap> onMapReady = null)
        {
            _mapFragment = mapView;
            _onMapReady = onMapReady;
            _mapFragment.GetMapAsync(this);
            _layoutInflater = layoutInflater;
        }

        public void SetCurrentPosition(Location p)
        {
            _currentPosition = p;
        }

        public void SetUserCameraDragged(bool val)
        {
            _userDraggedCamera = val;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the marker options for one item; called once for each item every time it is added
        /// to the map.
        /// </summary>
        protected abstract MarkerOptions CreateAnnotation(object item);

        /// <summary>
        /// Maps the clicked marker back to its item through GetItemAt; a marker with no entry
        /// yields null, which the overload ignores.
        /// </summary>
        private void OnInfoWindowClicked(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            OnInfoWindowClicked(GetItemAt(e.Marker));
        }

        protected virtual void OnInfoWindowClicked(object item)
        {
            if (item is BaseCellViewModel model)
            {
                ExecuteCommand(MapAnnotationClicked, model);
            }
        }

        /// <summary>
        /// The same reference is a no-op, so re-assigning a collection doesn't rebuild markers. The
        /// old subscription is disposed first, markers are rebuilt, and only then is a weak
        /// subscription taken so the new collection doesn't keep this source alive.
        /// </summary>
        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (_itemsSource == value)
                return;

            _subscription?.Dispose();
            _subscription = null;

            _itemsSource = value;

            ReloadAllAnnotations();

            if (_itemsSource is INotifyCollectionChanged collectionChanged)
                _subscription = collectionChanged.WeakSubscribe(OnItemsSourceCollectionChanged);
        }

        /// <summary>
        /// Move is ignored because marker placement doesn't depend on list order; Replace removes
        /// old markers before adding new ones, and Reset rebuilds from the whole source.
        /// </summary>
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
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    ReloadAllAnnotations();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual void ReloadAllAnnotations()
        {
            // Before the map is ready nothing is removed or added; OnMapReady reloads later.
            if (Markers != null && _mapView != null)
            {
                // remove all child marker in mapview
                foreach (var kv in Markers)
                {
                    // Skips markers whose Java peer handle is already zero, so Remove isn't called
                    // on a released object.
                    if (kv.Value.Handle != IntPtr.Zero)
                    {
                        kv.Value.Remove();
                    }
                }

                Markers.Clear();
            }

            // A null source leaves the map with no markers.
            if (_itemsSource == null || _mapView == null)
                return;

            AddAnnotations(_itemsSource);
        }

        protected virtual void RemoveAnnotations(IEnumerable oldItems)
        {
            foreach (var oldItem in oldItems)
                RemoveAnnotationFor(oldItem);
        }

        protected virtual void RemoveAnnotationFor(object item)
        {
            // Does nothing if the item has no marker.
            if (!Markers.TryGetValue(item, out var marker))
                return;
            marker.Remove();
            Markers.Remove(item);
        }

        protected virtual void AddAnnotations(IEnumerable newItems)
        {
            foreach (var newItem in newItems)
                AddAnnotationFor(newItem);
        }

        /// <summary>
        /// Expects the map to be ready. Indexer assignment means an item that is already present
        /// gets the new marker stored in its entry.
        /// </summary>
        protected virtual void AddAnnotationFor(object item)
        {
            var markerOptions = CreateAnnotation(item);
            Markers[item] = _mapView.AddMarker(markerOptions);
        }

        /// <summary>
        /// Linear scan comparing marker Ids, since the dictionary is keyed by item; returns null
        /// when no stored marker matches.
        /// </summary>
        protected virtual object GetItemAt(Marker annotation)
        {
            var key = annotation.Id;
            foreach (var kv in Markers)
            {
                var value = kv.Value.Id;
                if (value == key)
                    return kv.Key;
            }

            return null;
        }

        /// <summary>
        /// Null commands, and commands whose CanExecute refuses the parameter, are skipped without
        /// error.
        /// </summary>
        protected virtual void ExecuteCommand(ICommand command, object parameter)
        {
            if (command == null || !command.CanExecute(parameter))
                return;

            command.Execute(parameter);
        }

        #endregion

        #region Interface
        /// <summary>
        /// Markers are rebuilt before the callback runs, so the callback sees them. The handler is
        /// detached before being attached so that a repeated OnMapReady doesn't invoke
        /// OnInfoWindowClicked twice.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap != null)
            {
                _mapView = googleMap;
                ReloadAllAnnotations();
                _onMapReady?.Invoke(googleMap);

                googleMap.InfoWindowClick -= OnInfoWindowClicked;
                googleMap.InfoWindowClick += OnInfoWindowClicked;
                googleMap.SetInfoWindowAdapter(this);
                googleMap.SetOnCameraIdleListener(this);
                googleMap.SetOnCameraMoveCanceledListener(this);
                googleMap.SetOnCameraMoveStartedListener(this);
            }
        }

        /// <summary>
        /// On managed disposal, drops the collection subscription and detaches the info-window
        /// handler. Markers becomes null afterwards, and ReloadAllAnnotations checks for that.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _subscription?.Dispose();
                _subscription = null;
                _itemsSource = null;

                Markers?.Clear();
                Markers = null;
                _mapFragment = null;
                if (_mapView != null)
                {
                    _mapView.InfoWindowClick -= OnInfoWindowClicked;
                    _mapView = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The marker is resolved to its item first; when both overloads return null, the map shows
        /// its default info window.
        /// </summary>
        public View GetInfoContents(Marker marker)
        {
            var item = GetItemAt(marker);
            return GetInfoContents(item, marker);
        }

        public View GetInfoWindow(Marker marker)
        {
            object item = GetItemAt(marker);
            return GetInfoWindow(item, marker);
        }

        /// <summary>
        /// Default returns null; subclasses override it to supply a view for the item.
        /// </summary>
        public virtual View GetInfoContents(object item, Marker marker)
        {
            return null;
        }

        public virtual View GetInfoWindow(object item, Marker marker)
        {
            return null;
        }

        #endregion


        /// <summary>
        /// Example: a finger pan reports the gesture reason and sets the flag; a later API or
        /// developer animation clears it, so the idle that follows raises nothing.
        /// </summary>
        public void OnCameraMoveStarted(int reason)
        {
            switch (reason)
            {
                case GoogleMap.OnCameraMoveStartedReasonGesture:
                    // Take user interaction item.
                    _userDraggedCamera = true;
                    break;
                case GoogleMap.OnCameraMoveStartedReasonApiAnimation:
                case GoogleMap.OnCameraMoveStartedReasonDeveloperAnimation:
                default:
                    _userDraggedCamera = false;
                    break;
            }
        }

        /// <summary>
        /// The flag isn't cleared here; it stays set until the next move starts for a non-gesture
        /// reason.
        /// </summary>
        public void OnCameraIdle()
        {
            if(_userDraggedCamera)
            {
                DispatchMapCameraChanged();
            }
        }

        /// <summary>
        /// A gesture move interrupted by another move still reports the region that was reached.
        /// </summary>
        public void OnCameraMoveCanceled()
        {
            if (_userDraggedCamera)
            {
                DispatchMapCameraChanged();
            }
        }

        /// <summary>
        /// The radius is the distance between the visible region's north-east and south-west
        /// corners in kilometres, halved and converted to metres. Example: a 3 km corner-to-corner
        /// distance gives 3 / 2 * 1000 = 1500 metres.
        /// </summary>
        private void DispatchMapCameraChanged()
        {
            var position = _mapView.CameraPosition;
            var projectionBox = _mapView.Projection.VisibleRegion.LatLngBounds;

            var latLong = new Location()
            {
                Latitude = position.Target.Latitude,
                Longitude = position.Target.Longitude
            };

            var widthInMeters = GeolocationHelpers.Distance(projectionBox.Northeast.Latitude, projectionBox.Northeast.Longitude, projectionBox.Southwest.Latitude, projectionBox.Southwest.Longitude, GeolocationHelpers.Unit.Kilometers);
            var radius = widthInMeters / 2f * 1000f;

            ExecuteCommand(MapViewCameraChanged, new MapViewRegionChangedArgs()
            {
                Position = latLong,
                Radius = radius
            });
        }
    }
}
