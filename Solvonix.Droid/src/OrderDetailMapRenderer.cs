/*
 * Renders an order-detail map as a static Google map with delivery, destination and store markers.
 * Element values are copied into renderer properties when the element changes and are refreshed by
 * matching property-change notifications. OnMapReady reads those copies to turn off map controls
 * and gestures, place markers and animate the camera. With both delivery and destination
 * coordinates, it fits the camera to whichever of those markers it could place. With a store
 * location, it places that pin and zooms to it; when both cases apply, the store zoom is posted
 * second.
 */
using System;
using System.ComponentModel;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Solvonix.Core;
using Solvonix.DataObjects;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid
{
    public class OrderDetailMapRenderer : MapRenderer, IOnMapReadyCallback
    {
        Android.Content.Context _context;
        const int _usaZoomLevel = 3;
        private LatLng _centerOfUsa => new LatLng(39.50, -98.35);
        private OrderDetailMap _mapComponent;

        /// <summary>
        /// Both arrays hold latitude at index 0 and longitude at index 1, as SetMarker reads them.
        /// </summary>
        public decimal[] DeliveryPersonLocation { get; set; }
        public decimal[] DestinationLocation { get; set; }
        public Coordinates StoreLocation { get; set; }
        public string PinImage { get; set; }

        public OrderDetailMapRenderer(Android.Content.Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _mapComponent = (OrderDetailMap) e.NewElement;
                // Later element changes reach these copies only through OnElementPropertyChanged.
                DeliveryPersonLocation = _mapComponent.DeliveryPersonLocation;
                DestinationLocation = _mapComponent.DestinationLocation;
                StoreLocation = _mapComponent.StoreLocation;
                PinImage = _mapComponent.PinImage;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (sender == null) return;

            OrderDetailMap map = (OrderDetailMap)sender;

            // Property names are compared as literal strings, so the store and pin updates match
            // only the names "StoreLocationProperty" and "PinImageProperty".
            if (e.PropertyName == "DeliveryPersonLocation")
            {
                DeliveryPersonLocation = map.DeliveryPersonLocation;
            }
            if (e.PropertyName == "DestinationLocation")
            {
                DestinationLocation = map.DestinationLocation;
            }
            if (e.PropertyName == "StoreLocationProperty")
            {
                StoreLocation = map.StoreLocation;
            }
            if (e.PropertyName == "PinImageProperty")
            {
                PinImage = map.PinImage;
            }
        }

        protected override void OnMapReady(GoogleMap googleMap)
        {
            if(googleMap != null)
            {
                // Without an element, the map is left with its default settings and no markers.
                if (_mapComponent == null) return;

                googleMap.UiSettings.MyLocationButtonEnabled = false;
                googleMap.UiSettings.ZoomControlsEnabled = false;
                googleMap.UiSettings.CompassEnabled = false;
                googleMap.UiSettings.MapToolbarEnabled = false;
                // All gestures and controls are off, so the user cannot move the map.
                googleMap.UiSettings.SetAllGesturesEnabled(false);
                googleMap.MyLocationEnabled = false;

                MapsInitializer.Initialize(_context);

                // Both coordinate arrays must be present before either marker is placed.
                if (DeliveryPersonLocation != null && DestinationLocation != null)
                {
                    Marker deliveryMarker = SetMarker(googleMap, DeliveryPersonLocation, Core.ImageStrings.ic_delivery_person_location);
                    Marker destinationMarker = SetMarker(googleMap, DestinationLocation, Core.ImageStrings.ic_customer_home_location);

                    // When neither marker could be placed, the method returns here and also skips
                    // the store marker.
                    if (deliveryMarker == null && destinationMarker == null)
                        return;

                    LatLngBounds.Builder builder = new LatLngBounds.Builder();
                    if (deliveryMarker != null)
                        builder.Include(deliveryMarker.Position);
                    if (destinationMarker != null)
                        builder.Include(destinationMarker.Position);

                    LatLngBounds bounds = builder.Build();

                    // give time to see map before animation
                    new Handler(Looper.MainLooper).PostDelayed(new Java.Lang.Runnable(() =>
                    {
                        // Fits both markers in view with 100 pixels of padding around them.
                        CameraUpdate markerBounds = CameraUpdateFactory.NewLatLngBounds(bounds, 100);
                        googleMap.AnimateCamera(markerBounds);
                    }), 100);
                }

                if (StoreLocation != null)
                {
                    // The double coordinates are converted to decimals so SetMarker can be reused;
                    // it casts them back to double.
                    decimal[] storeLocation = new decimal[] { Convert.ToDecimal(StoreLocation.Latitude), Convert.ToDecimal(StoreLocation.Longitude) };
                    Marker storeMarker = SetMarker(googleMap, storeLocation, PinImage);

                    // A store location that SetMarker rejects leaves the camera where it was.
                    if (storeMarker == null)
                        return;

                    LatLng latLong = new LatLng(StoreLocation.Latitude, StoreLocation.Longitude);

                    new Handler(Looper.MainLooper).PostDelayed(new Java.Lang.Runnable(() =>
                    {
                        // Zooms to level 13, centered on the store.
                        CameraUpdate marker = CameraUpdateFactory.NewLatLngZoom(latLong, 13);
                        googleMap.AnimateCamera(marker);
                    }), 100);
                }
            }
        }

        private Marker SetMarker(GoogleMap googleMap, decimal[] latLng, string pinImage)
        {
            // Arrays rejected by IsEmptyOrAllZeros get no marker, and the method returns null.
            if (latLng.IsEmptyOrAllZeros())
                return null;

            LatLng pin = new LatLng((double) latLng[0], (double) latLng[1]);
            MarkerOptions deliveryMarker = new MarkerOptions();

            deliveryMarker.SetPosition(pin);

            // Looks up the drawable ID by reflection on the generated Resource.Drawable class, so
            // pinImage must exactly match the name of a drawable field.
            var pinId = (int)typeof(Resource.Drawable).GetField(pinImage).GetValue(null);

            using (var icon = BitmapDescriptorFactory.FromResource(pinId))
            {
                // The icon descriptor is used only to set the marker options and is disposed when
                // the using block ends.
                deliveryMarker.SetIcon(icon);
            }

            var marker = googleMap.AddMarker(deliveryMarker);
            return marker;
        }
    }
}
