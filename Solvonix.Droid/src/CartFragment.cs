/*
 * Cart screen built on the recycler base with pull-to-refresh. A custom adapter adjusts two cell
 * layouts as their view holders are created. CanCheckout is bound from the view model, and each
 * change recolours the list background. The window's soft input mode is switched to AdjustResize
 * on create and back to AdjustPan on destroy. A back press disposes the view model, navigates to
 * the shop landing and consumes the press.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;
using System;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [ModalPresentation(false)]
    public class CartFragment : BaseRecyclerViewFragment<CartViewModel>
    {
        /// <summary>
        /// Backing field for CanCheckout, whose setter recolours the list background.
        /// </summary>
        private bool _canCheckout;

        /// <summary>
        /// Kept only to convert dp margins into pixels with the context's display metrics.
        /// </summary>
        private class CartAdapter : MvxRecyclerAdapter
        {
            private Context _context;

            public CartAdapter(IMvxAndroidBindingContext bindingContext, Context context) : base(bindingContext)
            {
                _context = context;
            }

            public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                // Recently-viewed cells get their image stretched with FitXy; a cell without that
                // image view is left as it is.
                if (ItemTemplateSelector.GetItemLayoutId(viewType) == Resource.Layout.cell_recently_viewed_categories)
                {
                    var holder = base.OnCreateViewHolder(parent, viewType);

                    var imageView = holder.ItemView.FindViewById<MvxLazyImageLoadingView>(Resource.Id.recentlyViewedcellImage);

                    imageView?.SetScaleType(ImageView.ScaleType.FitXy);

                    return holder;
                }
                else if (ItemTemplateSelector.GetItemLayoutId(viewType) == Resource.Layout.cell_cart_card_wrapper)
                {
                    var holder = base.OnCreateViewHolder(parent, viewType);

                    var card = holder.ItemView.FindViewById<LinearLayout>(Resource.Id.CardWrapperBackground);

                    // If applying margins programmatically - need to increase margins from XML to show separation between cells
                    LayoutParams paramsTopMargin = card.LayoutParameters as LayoutParams;
                    // Convert 15 dp to int px;
                    var marginLayout = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 15, _context.Resources.DisplayMetrics);
                    paramsTopMargin.TopMargin = marginLayout;
                    // The layout parameters are assigned back so the card picks up the changed
                    // margin.
                    card.LayoutParameters = paramsTopMargin;

                    return holder;
                }
                else
                    return base.OnCreateViewHolder(parent, viewType);
            }
        }

        /// <summary>
        /// Each read builds a new CartAdapter on the fragment's binding context, cast to the
        /// Android binding context type.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter
        {
            get
            {
                return new CartAdapter((IMvxAndroidBindingContext)BindingContext, Activity);
            }
        }

        protected override bool EnablePullToRefresh => true;

        protected override Color RecyclerBackgroundColor
        {
            get
            {
                return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, 2131099780));
            }
        }

        protected override int FragmentId => Resource.Layout.fragment_cart;

        public bool CanCheckout
        {
            get => _canCheckout;
            // The setter recolours right away, so each binding update changes the background.
            set
            {
                _canCheckout = value;
                SetBackColor();
            }
        }

        private void SetBackColor()
        {
            // Before the list exists there is nothing to colour. The stored value is not applied
            // later by this method.
            if (RecyclerView == null)
                return;

            Android.Graphics.Color color;
            if (CanCheckout)
                color = new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, 2131099878));
            else
                color = new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.white));

            RecyclerView.SetBackgroundColor(color);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            // Bound after base.OnCreateView has assigned RecyclerView, so updates from the view
            // model can recolour the list.
            this.CreateBinding().For(t => t.CanCheckout).To<CartViewModel>(vm => vm.CanCheckout).Apply();

            return v;
        }

        /// <summary>
        /// The view model is disposed before it is asked to navigate. Returning true reports the
        /// back press as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.Dispose();
            ViewModel.NavigateToShopLanding();
            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resize mode lets the window shrink for the keyboard while the cart is shown;
            // OnDestroy sets it back to AdjustPan.
            Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustPan);
        }
    }
}
