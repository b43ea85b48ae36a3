/*
 * Binds review rows to a RecyclerView and pages in more reviews through an incremental loader. It
 * starts a load when a row holding a LoadMoreCellViewModel is reached. A lock makes sure only one
 * load runs at a time. It also shows or hides a progress bar found inside the attached
 * RecyclerView.
 */
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;
using View = Android.Views.View;

namespace Solvonix.Droid
{
    public class ReveiwsAdapter : MvxRecyclerAdapter
    {
        private ISupportIncrementalLoading _loader;
        private Task? _loadingMoreTask;
        private readonly object _loadingMoreLock = new object();

        private bool _showLoadingAnimation;

        /// <summary>
        /// Set in OnAttachedToRecyclerView, so it is null until the adapter is attached.
        /// </summary>
        private RecyclerView ReviewsRecyclerView { get; set; }

        public bool ShowLoadingAnimation
        {
            get => _showLoadingAnimation;
            set
            {
                _showLoadingAnimation = value;
                ToggleLoadingAnimation(value);
            }
        }

        public ReveiwsAdapter(
            ISupportIncrementalLoading loader,
            IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            _loader = loader;
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            ReviewsRecyclerView = recyclerView;
        }

        private void ToggleLoadingAnimation(bool isOn)
        {
            // Stays null if the adapter is not attached yet or the layout has no loadingAnimation
            // view; then the call does nothing.
            var loadingAnim = ReviewsRecyclerView?
                .FindViewById<ContentLoadingProgressBar>(Resource.Id.loadingAnimation);

            if (loadingAnim is not null)
            {
                if (isOn)
                {
                    loadingAnim.Show();
                }
                else
                {
                    loadingAnim.Hide();
                }
            }
        }

        public void LoadMoreIfLoadingCellIsVisible(int position)
        {
            // Only the placeholder row at the end of the list starts a load; ordinary review rows
            // do nothing.
            if (GetItem(position) is LoadMoreCellViewModel)
            {
                LoadMoreItems();
            }
        }

        public void LoadMoreItems()
        {
            if (_loader.CanLoadMoreItems)
            {
                // Runs on the thread pool without being awaited, so the caller, such as a bind
                // callback, is not blocked.
                Task.Run(LoadMoreItemsAsync);
            }
        }

        public Task LoadMoreItemsAsync()
        {
            if (_loader is not null)
            {
                // We do not want to restart the task when
                // the task was already running.
                lock (_loadingMoreLock)
                {
                    // Two quick calls share the same running task; a new load starts only after
                    // the last one has finished.
                    if (_loadingMoreTask is null || _loadingMoreTask.IsCompleted)
                    {
                        _loadingMoreTask = _loader.LoadMoreItemsAsync();
                    }

                    return _loadingMoreTask;
                }
            }

            // With no loader there is nothing to load, so an already finished task is returned.
            return Task.FromResult(0);
        }
    }
}
