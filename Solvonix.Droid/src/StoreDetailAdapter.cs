/*
 * Recycler adapter for the store detail list that picks a view holder by the layout the item
 * template selector returns for each view type. Map cells get a holder hosting a non-interactive
 * MapView with one store marker. Expandable detail cells get a holder that toggles expansion on
 * click and rebinds the row, and all other cells use the plain MvvmCross holder. Each holder gets
 * its own binding context built from the parent's context and the shared inflater holder. Both
 * custom holders wait for their first data context before wiring model-specific behaviour.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using MvvmCross.WeakSubscription;

using Solvonix.Core;
using Solvonix.DataObjects;

using System;

using TwoDPoint = System.Drawing.Point;

namespace Solvonix.Droid
{
    public class StoreDetailAdapter : MvxRecyclerAdapter
    {
        private StoreDetailFragment _fragment;

        public StoreDetailAdapter(IMvxAndroidBindingContext bindingContext, StoreDetailFragment fragment) : base(bindingContext)
        {
            _fragment = fragment;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder viewHolder = null;

            // Xamarin.Essentials runs the action inline when already on the main thread, where
            // RecyclerView creates holders, so viewHolder is assigned before it is returned.
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                int itemId = ItemTemplateSelector.GetItemLayoutId(viewType);
                // A fresh binding context for each holder keeps each row's data context separate.
                MvxAndroidBindingContext bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder, null);

                if (itemId == Resource.Layout.cell_store_map)
                {
                    viewHolder = new MapViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext)
                    { Id = viewType };

                    MapView mapView = viewHolder.ItemView.FindViewById<MapView>(Resource.Id.storeMapView);
                    // A MapView outside a map fragment needs its lifecycle calls forwarded by
                    // hand; OnCreate, with no saved state, and OnResume are called here so it can
                    // render.
                    mapView.OnCreate(null);
                    mapView.OnResume();
                    // The holder itself receives the map, and OnMapReady reads the data context
                    // that binding has set on it by then.
                    mapView.GetMapAsync((MapViewHolder)viewHolder);
                    ((MapViewHolder)viewHolder).MapView = mapView;
                }
                else if (itemId == Resource.Layout.cell_store_detail_with_expanded_content ||
                        itemId == Resource.Layout.cell_store_detail ||
                        itemId == Resource.Layout.cell_store_detail_expansion)
                {
                    viewHolder = new ExpandableViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, this)
                    { Id = viewType };
                }
                else
                {
                    viewHolder = new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext)
                    { Id = viewType };
                }
            });

            return viewHolder;
        }

        private class ExpandableViewHolder : MvxRecyclerViewHolder
        {
            private StoreDetailAdapter _adapter;
            public ExpandableViewHolder(View itemView, IMvxAndroidBindingContext context, StoreDetailAdapter adapter) : base(itemView, context)
            {
                _adapter = adapter;
                itemView.Click += OnClick;
                BindingContext.DataContextChanged += Context_DataContextChanged;
            }

            private void Context_DataContextChanged(object sender, EventArgs e)
            {
                // One-shot: the handler removes itself, so the nested adapter is created only for
                // the first data context.
                BindingContext.DataContextChanged -= Context_DataContextChanged;

                VerticalRecyclerView hoursRecyclerView_HSP = ItemView.FindViewById<VerticalRecyclerView>(Resource.Id.HoursRecyclerView_HSP);
                // The inner hours list gets an MvvmCross adapter that uses this row's binding
                // context.
                hoursRecyclerView_HSP.Adapter = new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            }

            /// <summary>
            /// Runs the view model's ExpandCommand, then asks the adapter to rebind this position
            /// so the row picks up the new expanded state. A null data context skips the command
            /// but still rebinds.
            /// </summary>
            public void OnClick(object sender, EventArgs e)
            {
                ((BaseStoreCollectionCellViewModel)DataContext)?.ExpandCommand.Execute();
                _adapter?.NotifyItemChanged(AdapterPosition);
            }
        }

        private class MapViewHolder : MvxRecyclerViewHolder, IOnMapReadyCallback
        {
            private Marker _currentMarker;
            public MapView MapView { get; set; }

            public MapViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                BindingContext.DataContextChanged += Context_DataContextChanged;
            }

            private void Context_DataContextChanged(object sender, EventArgs e)
            {
                // Removes itself so the PinImage handler is attached only once per holder.
                BindingContext.DataContextChanged -= Context_DataContextChanged;

                var model = (StoreLocationCellViewModel)BindingContext.DataContext;
                model.PropertyChanged += (s, o) =>
                {
                    // Only PinImage changes touch the map; other property changes are ignored.
                    if (o.PropertyName == "PinImage")
                    {
                        UpdateMap();
                    }
                };
            }

            private void UpdateMap()
            {
                // Does nothing until OnMapReady has placed the marker. The icon set here is a
                // fixed drawable, not the one named by PinImage.
                if (_currentMarker != null)
                {
                    using (BitmapDescriptor icon = BitmapDescriptorFactory.FromResource(Resource.Drawable.icon_locate_dog))
                    {
                        _currentMarker.SetIcon(icon);
                    }
                }
            }

            /// <summary>
            /// Turns off every control and gesture so the map is a static preview, then places one
            /// marker and zooms onto the store.
            /// </summary>
            public void OnMapReady(GoogleMap googleMap)
            {
                StoreLocationCellViewModel model = (StoreLocationCellViewModel)BindingContext.DataContext;
                Coordinates position = model.Coordinates;

                googleMap.UiSettings.MyLocationButtonEnabled = false;
                googleMap.UiSettings.ZoomControlsEnabled = false;
                googleMap.UiSettings.CompassEnabled = false;
                googleMap.UiSettings.MapToolbarEnabled = false;
                googleMap.UiSettings.SetAllGesturesEnabled(false);
                googleMap.MyLocationEnabled = false;

                LatLng latLng = new LatLng(position.Latitude, position.Longitude);
                MarkerOptions markerOpt = new MarkerOptions();
                markerOpt.SetPosition(latLng);
                markerOpt.SetTitle(model?.PinTitle);

                // PinImage must equal the name of a field on Resource.Drawable; that field's
                // value, read by reflection, is the resource id used for the icon.
                var drawableField = typeof(Resource.Drawable).GetField(model.PinImage);
                int resourceId = (int)drawableField.GetValue(null);

                using (BitmapDescriptor icon = BitmapDescriptorFactory.FromResource(resourceId))
                {
                    markerOpt.SetIcon(icon);
                }

                _currentMarker = googleMap.AddMarker(markerOpt);
                // Initialization uses the current top activity resolved from the MvvmCross
                // container.
                MapsInitializer.Initialize(Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
                // Centres the camera on the store at zoom level 13.
                CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(latLng, 13);
                googleMap.AnimateCamera(cameraUpdate);
            }
        }
    }
}
