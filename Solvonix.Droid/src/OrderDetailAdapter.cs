/*
 * Customises the order-detail list so that rows using the map layout get a `MapViewHolder` whose
 * embedded map shows the delivery person and the customer destination. Other rows fall through to
 * the standard MvvmCross holder creation. `ConfigureMap` inflates the row, starts the `MapView` by
 * hand and asks for the map asynchronously, with the holder as callback. `OnMapReady` then places
 * up to two markers from the bound view model, locks all map interaction and fits the camera
 * around the markers.
 */
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;
using Xamarin.Essentials;

namespace Solvonix.Droid
{
    public class OrderDetailAdapter : MvxRecyclerAdapter
    {
        #region Private Fields

        private OrderDetailFragment _fragment;

        #endregion

        #region Constructor

        public OrderDetailAdapter(IMvxAndroidBindingContext bindingContext, OrderDetailFragment fragment)
            :base(bindingContext)
        {
            _fragment = fragment;
        }

        #endregion

        #region Overrides

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // invoke this code on the main UI thread to prevent index out of bounds exceptions
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder = null;
            // The holder is read back only after this call; if it is still null at that point, the
            // base adapter builds an ordinary holder.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                int itemLayoutId = ItemTemplateSelector.GetItemLayoutId(viewType);

                switch (itemLayoutId)
                {
                    case Resource.Layout.l_order_detail_item_map:
                        viewHolder = ConfigureMap(parent, viewType);
                        break;
                }
            });

            return viewHolder ?? base.OnCreateViewHolder(parent, viewType);
        }

        #endregion

        #region Private Methods

        private MapViewHolder ConfigureMap(ViewGroup parent, int viewType)
        {
            // Each map row gets its own binding context built from the parent's context and the
            // adapter's inflater holder.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, base.BindingContext.LayoutInflaterHolder);
            var holder = new MapViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext)
            {
                Id = viewType
            };

            var mapView = holder.ItemView.FindViewById<Android.Gms.Maps.MapView>(Resource.Id.location_map_view);
            // A `MapView` outside a map fragment needs its lifecycle calls forwarded, so
            // `OnCreate` and `OnResume` are called before the map is requested. `GetMapAsync`
            // later calls the holder's `OnMapReady`.
            mapView.OnCreate(null);
            mapView.OnResume();
            mapView.GetMapAsync(holder);

            // The fragment keeps a reference to the most recently created map view; the holder
            // keeps its own.
            _fragment.MapView = mapView;
            holder.MapView = mapView;

            return holder;
        }

        #endregion

        #region MapHolder Class

        /// <summary>
        /// Manages the display of the order location map
        /// </summary>
        private class MapViewHolder : MvxRecyclerViewHolder, Android.Gms.Maps.IOnMapReadyCallback
        {
            public Android.Gms.Maps.MapView MapView { get; set; }

            public MapViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
            }

            /// <summary>
            /// Does nothing unless the row is bound to an `OrderDetailTitleViewModel`, and leaves
            /// the camera unchanged when neither marker could be placed.
            /// </summary>
            public void OnMapReady(Android.Gms.Maps.GoogleMap googleMap)
            {
                if (this.BindingContext.DataContext is OrderDetailTitleViewModel vm)
                {
                    var deliveryPersonMarker = SetMarker(googleMap, vm.DeliveryPersonCoordinates, ImageStrings.ic_delivery_person_location);
                    var customerMarker = SetMarker(googleMap, vm.DestinationCoordinates, ImageStrings.ic_customer_home_location);

                    if (deliveryPersonMarker == null && customerMarker == null)
                        return;

                    googleMap.UiSettings.MyLocationButtonEnabled = false;
                    googleMap.UiSettings.ZoomControlsEnabled = false;
                    googleMap.UiSettings.CompassEnabled = false;
                    googleMap.UiSettings.MapToolbarEnabled = false;
                    googleMap.UiSettings.SetAllGesturesEnabled(false);
                    googleMap.MyLocationEnabled = false;
                    // Initialises the Maps SDK with the current top activity, resolved through the
                    // MvvmCross IoC container.
                    Android.Gms.Maps.MapsInitializer.Initialize(MvvmCross.Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

                    var builder = new LatLngBounds.Builder();
                    if (deliveryPersonMarker != null)
                        builder.Include(deliveryPersonMarker.Position);
                    if (customerMarker != null)
                        builder.Include(customerMarker.Position);

                    var bounds = builder.Build();
                    // The bounds include whichever markers exist; with only one marker they
                    // collapse to a single point. The second argument is the padding around the
                    // bounds, in pixels.
                    var cameraUpdate = Android.Gms.Maps.CameraUpdateFactory.NewLatLngBounds(bounds, 100);

                    googleMap.AnimateCamera(cameraUpdate);
                }
            }

            /// <summary>
            /// Returns null and places no marker when `IsEmptyOrAllZeros` reports true for the
            /// coordinates. Otherwise element 0 is used as latitude and element 1 as longitude.
            /// </summary>
            private Marker SetMarker(Android.Gms.Maps.GoogleMap googleMap, decimal[] latLng, string pinImage)
            {
                if (latLng.IsEmptyOrAllZeros())
                    return null;

                var latLong = new LatLng((double)latLng[0], (double)latLng[1]);
                var markerOptions = new MarkerOptions();
                markerOptions.SetPosition(latLong);

                // The drawable is found by reflection, so `pinImage` must exactly match a field
                // name in `Resource.Drawable`.
                var field = typeof(Resource.Drawable).GetField(pinImage);
                var drawableId = (int)field.GetValue(null);

                // The descriptor is disposed once it has been assigned to the options, before the
                // marker is added.
                using (var icon = BitmapDescriptorFactory.FromResource(drawableId))
                {
                    markerOptions.SetIcon(icon);
                }

                var marker = googleMap.AddMarker(markerOptions);
                return marker;
            }
        }

        #endregion
    }
}
