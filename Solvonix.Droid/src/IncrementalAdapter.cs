using System.Threading.Tasks;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Adapter of a paged list: binding the last item asks the loader for the next page while it
    /// can load more, one page at a time.
    /// </summary>
    public class IncrementalAdapter : MvxRecyclerAdapter
    {
        readonly ISupportIncrementalLoading _loader;
        Task _loadingMoreTask;

        public IncrementalAdapter(ISupportIncrementalLoading loader, IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            _loader = loader;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            if (position == ItemCount - 1 && _loader != null && _loader.CanLoadMoreItems
                && (_loadingMoreTask == null || _loadingMoreTask.IsCompleted))
            {
                _loadingMoreTask = _loader.LoadMoreItemsAsync();
            }
        }
    }
}
