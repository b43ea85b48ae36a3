/*
 * Adds incremental loading and a loading indicator to the order-history list.
 * `LoadMoreIfLoadingCellIsVisible` starts loading when the item at a given position is the
 * load-more cell. Loads go through `LoadMoreItemsAsync`, which uses a lock so that only one load
 * runs at a time. `ShowLoadingAnimation` shows or hides a progress bar, which is looked up inside
 * the RecyclerView the adapter was attached to.
 */
using System.Threading.Tasks;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
    public class OrderHistoryAdapter : MvxRecyclerAdapter
    {
        #region Private Properties

        /// <summary>
        /// Set when the adapter is attached; until then the loading indicator cannot be toggled.
        /// </summary>
        private RecyclerView OrderHistorRecyclerView { get; set; }

        #endregion

        #region Constructor

        public OrderHistoryAdapter(ISupportIncrementalLoading loader, IMvxAndroidBindingContext bindingContext)
            :base(bindingContext)
        {
            _loader = loader;
        }

        #endregion

        #region Members

        ISupportIncrementalLoading _loader;
        bool _showLoadingAnimation;
        Task _loadingMoreTask; // A task that is currently loading more, will be null if we're not loading again
        readonly object _loadingMoreLock = new object();


        /// <summary>
        /// Shows or hides the loading indicator of the list
        /// </summary>
        public bool ShowLoadingAnimation
        {
            get
            {
                return _showLoadingAnimation;
            }
            set
            {
                _showLoadingAnimation = value;
                this.ToggleLoadingAnimation(value);
            }
        }

        #endregion

        #region Overrides

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            this.OrderHistorRecyclerView = recyclerView;
        }

        #endregion

        #region Helper Methodss

        private void ToggleLoadingAnimation(bool isOn)
        {
            // Does nothing before the adapter is attached or when the list has no view with the
            // `loadingView` ID.
            var recyclerView = this.OrderHistorRecyclerView;
            if (recyclerView == null)
                return;

            var loadingView = recyclerView.FindViewById<ContentLoadingProgressBar>(Resource.Id.loadingView);
            if (loadingView != null)
            {
                if (isOn)
                    loadingView.Show();
                else
                    loadingView.Hide();
            }
        }

        /// <summary>
        /// A position whose item is not a `LoadMoreCellViewModel` is ignored.
        /// </summary>
        public void LoadMoreIfLoadingCellIsVisible(int position)
        {
            var viewModel = base.GetItem(position);
            if (viewModel is LoadMoreCellViewModel)
            {
                this.LoadMoreItems();
            }
        }

        public void LoadMoreItems()
        {
            if (_loader.CanLoadMoreItems)
            {
                // Runs on the thread pool without being awaited, so the caller returns at once.
                Task.Run(async () => await LoadMoreItemsAsync());
            }
        }

        public Task LoadMoreItemsAsync()
        {
            // More efficient to not use a state machine if we don't have to
            var loader = _loader;
            if (loader is null)
                return Task.FromResult(0);

            // Start a new load only if none is currently running
            lock (_loadingMoreLock)
            {
                // A new load starts only when there is no earlier task or the earlier one has
                // completed. Otherwise every caller receives the same running task.
                if(_loadingMoreTask?.IsCompleted ?? true)
                {
                    _loadingMoreTask = loader.LoadMoreItemsAsync();
                }

                return _loadingMoreTask;
            }
        }

        #endregion
    }
}
