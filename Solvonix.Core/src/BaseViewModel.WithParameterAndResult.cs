/*
 * Adds a reference-type close result to the typed-parameter base view model and keeps that base's
 * parameter handling.
 */
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public abstract class BaseViewModel<TInit, TResult> : BaseViewModel<TInit>, IMvxViewModel<TInit, TResult>, IMvxViewModelResult<TResult>
        where TResult : class
    {
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public BaseViewModel(IAggregatedServices aggregatedService) : base(aggregatedService) { }

        /// <summary>
        /// A close task still pending when the view finishes is cancelled; base teardown runs in
        /// every case.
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
        /// Virtual, so subclasses can change how the result is returned.
        /// </summary>
        public virtual Task Close(TResult result)
        {
            return NavigationService.Close(this, result);
        }
    }

}
