/*
 * Shows an order's delivery person, destination and store on a Google map hosted by a
 * Xamarin.Forms map control. OnElementChanged copies the coordinates and pin choice from the
 * OrderDetailMap element into fields. OnMapReady then stores the native map, turns off its
 * built-in controls and draws both groups of markers. Later property changes update the same
 * fields and redraw through ZoomToDeliveryLocation or ZoomToStoreLocation, which do nothing until
 * the native map is stored. Both helpers add markers through SetMarker and post the camera
 * animation to the main looper 100 ms later.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Controls.Map;
using System;
using System.ComponentModel;
using System.Diagnostics;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using Map = Xamarin.Forms.Maps.Map;

namespace Solvonix.Droid.Renderers
{
    public class OrderDetailMapRenderer : MapRenderer, IOnMapReadyCallback
    {
        private readonly Context _context;
        private OrderDetailMap _mapComponent;
        private GoogleMap _nativeMap;
        /// <summary>
        /// Markers from the last delivery redraw, kept so the next redraw can remove them before
        /// adding new ones.
        /// </summary>
        private Marker _deliveryPersonMarker;
        private Marker _destinationMarker;
        /// <summary>
        /// Coordinate pairs as [latitude, longitude], the order in which SetMarker reads them.
        /// </summary>
        private decimal[] _deliveryPersonLocation;
        private decimal[] _destinationLocation;
        private Coordinates _storeLocation;
        /// <summary>
        /// Drawable resource id for the store pin; 0 means no store marker is drawn.
        /// </summary>
        private int _pinImage;

        public OrderDetailMapRenderer(Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // The cast expects an OrderDetailMap element. These fields must be filled before
                // OnMapReady, which returns early while _mapComponent is null.
                _mapComponent = (OrderDetailMap)e.NewElement;
                _deliveryPersonLocation = _mapComponent.DeliveryPersonLocation;
                _destinationLocation = _mapComponent.DestinationLocation;
                _storeLocation = _mapComponent.StoreLocation;
                _pinImage = GetPinDrawable(_mapComponent.PinImage);
            }
        }

        /// <summary>
        /// Each property updates only its own field and redraws its own group: the two delivery
        /// coordinates redraw through ZoomToDeliveryLocation, store location and pin through
        /// ZoomToStoreLocation. Before the map is ready the redraw returns at once, and OnMapReady
        /// later draws from the stored values.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (sender == null) { return; }
            var component = (OrderDetailMap)sender;

            if (e.PropertyName == nameof(component.DeliveryPersonLocation))
            {
                _deliveryPersonLocation = component.DeliveryPersonLocation;
                // Each change redraws the markers, replacing the earlier ones.
                ZoomToDeliveryLocation();
            }

            if (e.PropertyName == nameof(component.DestinationLocation))
            {
                _destinationLocation = component.DestinationLocation;
                ZoomToDeliveryLocation();
            }

            if (e.PropertyName == nameof(component.StoreLocation))
            {
                _storeLocation = component.StoreLocation;
                ZoomToStoreLocation();
            }

            if (e.PropertyName == nameof(component.PinImage))
            {
                _pinImage = GetPinDrawable(component.PinImage);
                ZoomToStoreLocation();
            }
        }

        protected override void OnMapReady(GoogleMap googleMap)
        {
            try
            {
                if (googleMap == null) { return; }
                // Without the element the map is not stored, so later property changes cannot draw
                // on it either.
                if (_mapComponent == null) { return; }

                _nativeMap = googleMap;
                googleMap.UiSettings.MyLocationButtonEnabled = false;
                googleMap.UiSettings.ZoomControlsEnabled = false;
                googleMap.UiSettings.CompassEnabled = false;
                googleMap.UiSettings.MapToolbarEnabled = false;
                googleMap.UiSettings.SetAllGesturesEnabled(true);
                googleMap.MyLocationEnabled = false;
                MapsInitializer.Initialize(_context);

                // Delivery markers are drawn first and the store marker second, so the store
                // camera move is posted after the delivery one and runs after it.
                ZoomToDeliveryLocation();
                ZoomToStoreLocation();
            }
            catch { }
        }

        private int GetPinDrawable(string controlPinImage)
        {
            // Blank names and any name other than the two listed map to 0, which makes SetMarker
            // skip the store marker.
            if (controlPinImage.IsBlank()) { return 0; }
            if (controlPinImage == "MyStoreMapPin") { return Resource.Drawable.map_user_pin; }
            if (controlPinImage == "StoreMapPin") { return Resource.Drawable.map_user_pin; }
            return 0;
        }

        private void ZoomToDeliveryLocation()
        {
            try
            {
                if (_nativeMap.IsNull()) { return; }
                // Old markers are removed before new ones are made, so a location cleared on the
                // element also clears its marker.
                _deliveryPersonMarker?.Remove();
                _destinationMarker?.Remove();
                Marker deliveryPersonMarker = null;
                Marker destinationMarker = null;

                if (_deliveryPersonLocation.IsAssigned())
                {
                    deliveryPersonMarker = SetMarker(_nativeMap, _deliveryPersonLocation, Resource.Drawable.map_marker_deliveryperson);
                }

                if (_destinationLocation.IsAssigned())
                {
                    destinationMarker = SetMarker(_nativeMap, _destinationLocation, Resource.Drawable.map_marker_house);
                }

                _deliveryPersonMarker = deliveryPersonMarker;
                _destinationMarker = destinationMarker;

                // With no marker there are no points for LatLngBounds, so the camera is left where
                // it is.
                if (deliveryPersonMarker.IsNull() && destinationMarker.IsNull()) { return; }
                var builder = new LatLngBounds.Builder();

                if (deliveryPersonMarker.IsAssigned())
                {
                    builder.Include(deliveryPersonMarker.Position);
                }

                if (destinationMarker.IsAssigned())
                {
                    builder.Include(destinationMarker.Position);
                }

                var bounds = builder.Build();

                // The camera move is posted 100 ms later on the main looper, giving the map view
                // time to be laid out; NewLatLngBounds with padding needs a map that already has a
                // size.
                new Handler(Looper.MainLooper).PostDelayed(() => {
                    try
                    {
                        var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(bounds, 100);
                        // Capping the zoom at 17 keeps a single marker, or two close ones, from
                        // zooming in fully. Example: markers at (40.00, -74.00) and (40.01,
                        // -73.99) give bounds with those corners, fitted with 100 px of padding.
                        _nativeMap.SetMaxZoomPreference(17);
                        _nativeMap.AnimateCamera(cameraUpdate);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine($"****** {e} ******");
                    }
                }, 100);
            }
            catch (Exception e)
            {
                Debug.WriteLine($"****** {e} ******");
            }
        }

        private void ZoomToStoreLocation()
        {
            try
            {
                if (_nativeMap == null || _storeLocation == null) { return; }
                var latlng = new decimal[] { Convert.ToDecimal(_storeLocation.Latitude), Convert.ToDecimal(_storeLocation.Longitude) };
                var marker = SetMarker(_nativeMap, latlng, _pinImage);
                // A null marker, from pin id 0, rejected coordinates or a failed AddMarker, also
                // skips the camera move.
                if (marker == null) { return; }

                var circleLatLong = new LatLng(_storeLocation.Latitude, _storeLocation.Longitude);

                new Handler(Looper.MainLooper).PostDelayed(() => {
                    try
                    {
                        // Centres on the store at a fixed zoom of 13 rather than fitting bounds.
                        var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(circleLatLong, 13);
                        _nativeMap.AnimateCamera(cameraUpdate);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine($"****** {e} ******");
                    }
                }, 100);
            }
            catch (Exception e)
            {
                Debug.WriteLine($"****** {e} ******");
            }
        }

        private Marker SetMarker(GoogleMap googleMap, decimal[] latLng, int pinImage)
        {
            try
            {
                // pinImage 0 comes from GetPinDrawable for a blank or unknown pin name; coordinate
                // arrays rejected by IsEmptyOrAllZeros also yield null.
                if (pinImage == 0 || latLng.IsEmptyOrAllZeros()) { return null; }
                var markerOptions = new MarkerOptions();
                // Index 0 is latitude and index 1 longitude; the decimals are cast to double for
                // LatLng.
                LatLng markerPoint = new LatLng((double)latLng[0], (double)latLng[1]);
                markerOptions.SetPosition(markerPoint);
                markerOptions.SetIcon(pinImage.BitmapDescriptorFromVector());
                // Any exception while building or adding the marker is swallowed and reported as
                // null.
                return googleMap.AddMarker(markerOptions);
            }
            catch
            {
                return null;
            }
        }
    }
}
