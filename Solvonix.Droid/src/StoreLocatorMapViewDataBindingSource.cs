/*
 * Map binding source for the store list. Each StoreCellViewModel item becomes a marker whose icon
 * depends on its flags, and its info window shows a logo and the store name. After markers are
 * added, the camera centers on all stores, or on the current position when the list is empty,
 * unless the user has dragged the map. The map, inflater, current position and drag flag are
 * fields inherited from BaseMapViewDataBindingSource.
 */
using System.Collections;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Extensions;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class StoreLocatorMapViewDataBindingSource : BaseMapViewDataBindingSource
    {
        /// <summary>
        /// The zoom stays fixed at this level however far apart the stores are; the bounds only
        /// supply the center.
        /// </summary>
        public const float DefaultZoomLevel = 10;

        public StoreLocatorMapViewDataBindingSource(SupportMapFragment fragment, LayoutInflater layoutInflater, System.Action<GoogleMap> onMapReady = null) :
            base(fragment, layoutInflater, onMapReady)
        {
        }

        protected override MarkerOptions CreateAnnotation(object item)
        {
            var options = new MarkerOptions();

            // Items that are not StoreCellViewModel get empty MarkerOptions with no position or
            // icon.
            if (item is StoreCellViewModel model)
            {
                //figure out which store type this is so the right marker can be shown
                var resourceId = Resource.Drawable.location_pin_red;

                // A store that is both my store and Unleashed gets the my-store marker, because
                // this test comes first.
                if (model.IsMyStore)
                {
                    resourceId = Resource.Drawable.mystore_map_marker;
                }
                else if (model.IsUnleashed)
                {
                    resourceId = Resource.Drawable.location_pin_red;
                }

                options.SetPosition(new LatLng(model.Latitude, model.Longitude));
                options.SetIcon(BitmapDescriptorFactory.FromResource(resourceId));
            }

            return options;
        }

        public override View GetInfoContents(object item, Marker marker)
        {
            View result = null;

            if (item is StoreCellViewModel model)
            {
                // Inflating with a null root means the layout's own root layout attributes are not
                // applied to the returned view.
                View view = _layoutInflater.Inflate(Resource.Layout.MapCellView_Store, null);

                view.FindViewById<ImageView>(Resource.Id.cellImageView).SetImageResource(model.IsUnleashed ? Resource.Drawable.logo_unleashed : Resource.Drawable.logo_solvonix);
                view.FindViewById<TextView>(Resource.Id.cellNameTextView).Text = model.StoreName;

                result = view;
            }

            // Null is returned for items that are not StoreCellViewModel.
            return result;
        }

        protected override void AddAnnotations(IEnumerable newItems)
        {
            // The base class adds the markers first; the code below only moves the camera.
            base.AddAnnotations(newItems);

            if (!_userDraggedCamera)
            {
                var bounds = new LatLngBounds.Builder();

                //handle case where nothing is included in the bounds, set to current location
                if (newItems.Count() == 0)
                {
                    // current position could still be null, if viewmodel was initialized without Lat/Long
                    if(_currentPosition == null)
                    {
                        return;
                    }

                    bounds.Include(new LatLng(_currentPosition.Latitude, _currentPosition.Longitude));
                }
                else
                {
                    foreach (var item in newItems)
                    {
                        // Non-store items are skipped. Example: stores at (40, -74) and (42, -72)
                        // give a bounds center of (41, -73).
                        if (item is StoreCellViewModel model)
                        {
                            var position = new LatLng(model.Latitude, model.Longitude);

                            bounds.Include(position);
                        }
                    }
                }

                //zoom map to bounds we just created
                var cameraPosition = new CameraPosition.Builder().Target(bounds.Build().Center).
                    Zoom(DefaultZoomLevel).
                    Build();

                var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);

                // Animates rather than jumps, so the map pans smoothly to the new center.
                _mapView.AnimateCamera(cameraUpdate);
            }
        }
    }
}
