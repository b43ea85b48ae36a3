/*
 * Lists reviews on a white-smoke background. It binds the recycler's items to the view model's
 * ListItems and binds the fragment's ShowLoadingAnimation to the view model's flag, and the setter
 * forwards that flag to the reviews adapter. A scroll listener asks the adapter to load more once
 * the final item is completely visible, and OnDestroy removes that listener.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [PushPresentation(typeof(FragmentContainerViewModel), false, true, true)]
    public class ReviewsFragment : BaseRecyclerViewFragment<ReviewsViewModel>
    {
        private bool _showLoadingAnimation;

        /// <summary>
        /// The value is stored even when there is no recycler or its adapter is not a
        /// ReveiwsAdapter; only the forwarding is skipped then.
        /// </summary>
        public bool ShowLoadingAnimation
        {
            get => _showLoadingAnimation;
            set
            {
                _showLoadingAnimation = value;
                var reviewsAdapter = RecyclerView?.GetAdapter() as ReveiwsAdapter;
                if (reviewsAdapter != null)
                {
                    reviewsAdapter.ShowLoadingAnimation = value;
                }
            }
        }

        protected override bool EnablePullToRefresh => false;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new ReveiwsAdapter(DataContext as ISupportIncrementalLoading, (MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            RecyclerView.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.colorWhiteSmoke)));
            RecyclerView.ScrollChange += this.RecyclerView_ScrollChange;
            var set = this.CreateBindingSet<ReviewsFragment, ReviewsViewModel>();
            set.Bind(RecyclerView).For(r => r.ItemsSource).To(vm => vm.ListItems);
            set.Bind(this).For(t => t.ShowLoadingAnimation).To(vm => vm.ShowLoadingAnimation);

            set.Apply();

            return view;
        }

        private void RecyclerView_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            var itemCount = RecyclerView.GetAdapter().ItemCount;
            var lastVisible = (RecyclerView.GetLayoutManager() as LinearLayoutManager).FindLastCompletelyVisibleItemPosition();
            // Fires only when the last item is fully on screen and there are at least two items:
            // with 10 items, position 9 triggers it, and with a single item it never does.
            if (lastVisible == itemCount - 1 && itemCount > 1)
            {
                (RecyclerView.GetLayoutManager() as LinearLayoutManager).ScrollToPosition(lastVisible);
                var reviewsAdapter = RecyclerView.GetAdapter() as ReveiwsAdapter;
                reviewsAdapter?.LoadMoreIfLoadingCellIsVisible(lastVisible);
            }
        }

        public override void OnDestroy()
        {
            // Detaching pairs with the subscription in OnCreateView, so the recycler no longer
            // calls back into this fragment.
            RecyclerView.ScrollChange -= RecyclerView_ScrollChange;
            base.OnDestroy();
        }
    }
}
