/*
 * Lists products in a modal or pushed recycler with pull-to-refresh, using an incremental adapter
 * fed by the view model when it supports incremental loading. The toolbar menu adds a search item,
 * which OnOptionsItemSelected handles by running ShowSearchCommand, while every other item goes to
 * the base fragment. On resume the screen announces "Product List".
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Dialog;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class ProductListFragment : BaseRecyclerViewFragment<ProductListViewModel>
    {
        protected override bool EnablePullToRefresh => true;

        /// <summary>
        /// The as cast yields null when the data context does not implement
        /// ISupportIncrementalLoading, and the adapter receives that null.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new IncrementalAdapter(DataContext as ISupportIncrementalLoading, (MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Set after the base call, which creates RecyclerView, and tells the recycler that
            // changes to its items do not change its own size.
            RecyclerView.HasFixedSize = true;
            return view;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.ProductListRightMenu, menu);
        }

        /// <summary>
        /// Converts 6, 24 and 28 dp to pixels, truncating, so at density 2 it returns Rect(0, 12,
        /// 48, 56) and at density 1.5 it returns Rect(0, 9, 36, 42).
        /// </summary>
        private Rect GetAdjustedBounds()
        {
            var top = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 6, Resources.DisplayMetrics);
            var right = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 24, Resources.DisplayMetrics);
            var bottom = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 28, Resources.DisplayMetrics);
            return new Rect(0, top, right, bottom);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.action_search)
                {
                    ViewModel.ShowSearchCommand.Execute();
                    // Returning true marks the item as handled, so the base class does not process
                    // it.
                    return true;
                }
            }
            catch
            {

            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnResume()
        {
            base.OnResume();
            View.AnnounceForAccessibility("Product List");
        }
    }
}
