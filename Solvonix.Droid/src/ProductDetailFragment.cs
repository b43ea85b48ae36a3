/*
 * Shows product details in a pull-to-refresh recycler with a plain MvvmCross adapter and the theme
 * background colour, pushed inside either the main or the fragment-container screen. On resume it
 * announces "Product Details" to accessibility users. From creation to destruction the activity
 * window resizes for the soft keyboard, and it returns to pan mode afterwards.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [PushPresentation(typeof(FragmentContainerViewModel), false, true, true)]
    public class ProductDetailFragment : BaseRecyclerViewFragment<ProductDetailViewModel>
    {
        protected override bool EnablePullToRefresh => true;

        protected override Android.Graphics.Color RecyclerBackgroundColor =>
            new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.colorBackground));

        /// <summary>
        /// Expression-bodied, so each read builds a new adapter instance.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            View.AnnounceForAccessibility("Product Details");
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The window belongs to the whole activity, so pan mode is restored for whatever is
            // shown after this fragment.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
