/*
 * Binds carousel items through the MvvmCross recycler adapter, then marks each bound item view as
 * not clickable.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Solvonix.Droid
{
    // https://stackoverflow.com/questions/43841281/how-to-disable-click-on-others-views-in-android-recyclerview
    internal class CompleteCareCarouselAdapter : MvxRecyclerAdapter
	{
        public CompleteCareCarouselAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // This runs after the base bind, so the binding cannot turn clicks back on. Recycled
            // holders are reset each time they are rebound.
            holder.ItemView.Clickable = false;
        }
    }
}
