/*
 * Shows the shop landing list with a logo, pull-to-refresh and search and barcode actions in the
 * toolbar. A start counter ties OnStart to OnStop, so status polling only begins if the fragment
 * is still started after the location permission check finishes. A nested view cache can hand back
 * ready-made views for shopping-item rows by position.
 */
using System;
using System.Collections.Generic;

using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;

using FFImageLoading.Cross;

using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

using Solvonix.Core;
using Solvonix.DataObjects;

using Resource = Solvonix.Droid.Resource;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class ShopFragment : BaseRecyclerViewFragment<ShopViewModel>
    {
        protected override bool ShouldShowLogo => true;
        protected override int FragmentId => Resource.Layout.fragment_shop;
        protected override bool EnablePullToRefresh => true;
        /// <summary>
        /// Raised by each OnStart and each OnStop; a start that is still waiting sees a higher
        /// value and knows it is out of date.
        /// </summary>
        private int _startGeneration;
        /// <summary>
        /// Each read of this property builds a new adapter instance.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new ShopRecyclerAdapter(BindingContext as IMvxAndroidBindingContext);

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Lets child views draw outside their own bounds instead of being cut off at the
            // edges.
            RecyclerView.SetClipChildren(false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override async void OnStart()
        {
            base.OnStart();
            var generation = ++_startGeneration;

            await ViewModel.ReloadIfLocationPermissionChanged();

            // Example: OnStart sets the counter to 1, then OnStop raises it to 2 while the check
            // is still waiting; 1 != 2, so polling is not started after the stop.
            if (generation != _startGeneration)
                return;

            ViewModel.StartPollingForStatusUpdates();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Makes any OnStart that is still waiting out of date, so it will not start polling
            // after this stop.
            _startGeneration++;
            ViewModel.StopPollingForStatusUpdates();
        }

        public override bool OnBackPressed()
        {
            // Every back press is reported as handled and nothing else runs.
            return true;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.shop, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.searchCommand)
            {
                ViewModel.ShowSearchCommand.Execute();
            }

            // Both checks run, and the tap is passed to the base fragment whatever the result.
            if (item.ItemId == Resource.Id.barcodeCommand) 
            {
                ViewModel.ScanBarcodeCommand.Execute();
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Supplies views for shopping-item rows from a dictionary keyed by adapter position.
        /// </summary>
        private class ShopLandingCache : RecyclerView.ViewCacheExtension
        {
            private readonly Dictionary<int, View> _cachedViews;

            public ShopLandingCache(Dictionary<int, View> cachedViews)
            {
                _cachedViews = cachedViews;
            }

            public override View GetViewForPositionAndType(RecyclerView.Recycler recycler, int position, int type)
            {
                try
                {
                    // Any other view type returns null, which lets the RecyclerView create or
                    // recycle a view the usual way.
                    if (type != Resource.Layout.cell_shop_shopping_items)
                        return null;

                    if (_cachedViews.ContainsKey(position))
                    {
                        return _cachedViews[position];
                    }
                }
                catch (KeyNotFoundException)
                {
                    // shouldn't happen, just fallback to default
                    // which will also work if we return `null` here
                }

                return null;
            }
        }
    }
}
