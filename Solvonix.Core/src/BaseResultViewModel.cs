/*
 * Base for view models that hand a reference-type result back through the navigation service when
 * they close.
 */
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public abstract class BaseResultViewModel<TResult> : BaseViewModel, IMvxViewModelResult<TResult>
        where TResult : class
    {
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        protected BaseResultViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        /// <summary>
        /// If the view is finishing while the close task is still pending, that task is cancelled;
        /// the base teardown runs in every case.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (viewFinishing && CloseCompletionSource != null &&
                !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Marked internal, so only code in this assembly can close with a result.
        /// </summary>
        internal virtual Task Close(TResult result)
        {
            return NavigationService.Close(this, result);
        }
    }
}
