/*
 * Makes MvvmCross view holders as usual, then sets any heroImage in the row to stretch its image
 * across the whole view.
 */
using FFImageLoading.Cross;


using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;

using MvvmCross.DroidX.RecyclerView;

using View = Android.Views.View;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Solvonix.Core;
using MvvmCross.Binding.Attributes;
using Android.Widget;

namespace Solvonix.Droid
{
    public class ShopRecyclerAdapter : MvxRecyclerAdapter
    {
        
        public ShopRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext) { }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var vh = base.OnCreateViewHolder(parent, viewType);
            var imageView = vh.ItemView.FindViewById<MvxCachedImageView>(Resource.Id.heroImage);
            // The null-conditional call skips rows with no heroImage view; FitXy fills both width
            // and height without keeping the aspect ratio.
            imageView?.SetScaleType(ImageView.ScaleType.FitXy);
            return vh;
        }
    }
}
