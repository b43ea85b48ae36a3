/*
 * Shows the filter options in a grouping recycler on a white-smoke background, presented modally
 * without pull-to-refresh. A reset action in the toolbar, whether tapped through its action view
 * or selected as a menu item, runs the view model's ClearAllCommand through ResetClicked. The
 * click handler is attached when the menu is built and detached when the view is destroyed, and on
 * resume the screen announces "Product Filter List".
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Content;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class ProductFilterFragment : BaseRecyclerViewFragment<ProductFilterViewModel>
    {
        private IMenuItem _resetItem;

        protected override int FragmentId => Resource.Layout.ProductFilterFragment;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new CellGroupingAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        protected override bool EnablePullToRefresh => false;

        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.colorWhiteSmoke));

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.ProductFilterRightMenu, menu);
            _resetItem = menu.FindItem(Resource.Id.action_reset);
            // A click on a custom action view does not reach OnOptionsItemSelected, so it is wired
            // here directly.
            _resetItem.ActionView.Click += ResetClicked;
        }

        public override void OnDestroyView()
        {
            // Null when the menu was never built, in which case there is nothing to detach.
            if (_resetItem != null)
            {
                _resetItem.ActionView.Click -= this.ResetClicked;
            }
            base.OnDestroyView();
        }

        private void ResetClicked(object sender, EventArgs e)
        {
            // A null command makes this a no-op.
            ViewModel.ClearAllCommand?.Execute();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_reset)
            {
                this.ResetClicked(this, null);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnResume()
        {
            base.OnResume();
            View.AnnounceForAccessibility("Product Filter List");
        }
    }
}
