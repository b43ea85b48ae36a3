/*
 * List view model bases that receive a typed parameter and hand it to the abstract Init when
 * MvvmCross calls Initialize. The parameter can arrive through Prepare during navigation, through
 * SetParameter or UpdateParameter, or from a saved bundle where it is stored as JSON under the key
 * "parameter". The result-returning variant cancels CloseCompletionSource if the view is destroyed
 * while finishing, so a caller awaiting a result is not left waiting.
 */
using System;
using MvvmCross.ViewModels;

using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Solvonix.Core
{
    public abstract class BaseListViewModel<TInit, TResult> : BaseListViewModel<TInit>, IMvxViewModel<TInit, TResult>
    {

        public BaseListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The cancel runs only when the view is finishing and the task has not already
            // completed. TrySetCanceled makes an awaiting caller see a cancellation instead of a
            // result.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)

                CloseCompletionSource?.TrySetCanceled();

            base.ViewDestroy(viewFinishing);
        }
    }


    public abstract class BaseListViewModel<TInit> : BaseListViewModel, IMvxViewModel<TInit>
    {
        public BaseListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        TInit _parameter;
        protected abstract Task Init(TInit parameter);

        public TInit Parameter
        {
            get
            {
                return _parameter;
            }
        }


        public virtual bool ShouldDetectModelChanges
        {
            get
            {
                return false;
            }
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            // Without the key, _parameter keeps whatever value it already had.
            if (parameters.Data.ContainsKey("parameter"))
            {
                var restored = JsonConvert.DeserializeObject<TInit>(parameters.Data["parameter"]);
                if (restored != null)
                {
                    // ChangeType needs TInit to implement IConvertible unless restored already has
                    // type TInit.
                    this._parameter = (TInit)Convert.ChangeType(restored, typeof(TInit));
                }
            }
        }

        public void UpdateParameter(TInit parameter)
        {
            _parameter = parameter;
        }

        public override async Task Initialize()
        {
            // If no parameter was ever supplied, Init receives default(TInit).
            await Init(_parameter);
        }
        

        /// <summary>
        /// Neither this method nor UpdateParameter re-runs Init; the new value is used only on a
        /// later Initialize.
        /// </summary>
        public void SetParameter(TInit parameter)
        {
            _parameter = parameter;
        }

        public void Prepare(TInit parameter)
        {
            // base.Prepare() runs before the parameter is stored.
            base.Prepare();
            this._parameter = parameter;
        }
    }
}
