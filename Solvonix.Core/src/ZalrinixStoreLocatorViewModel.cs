/*
 * Store locator variant that is opened for a result. The caller navigates here with a
 * StoreInventoryParameter and awaits a StoreSelectedResult. Tapping a store cell or running
 * SaveStoreCommand closes the screen with that store, and CancelCommand closes it with a null
 * store; both paths unsubscribe from messages first. If the view is destroyed while finishing
 * before any result is set, the pending CloseCompletionSource is canceled. The overrides make the
 * base locator hand selection to this class and hide store hours.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ZalrinixStoreLocatorViewModel : StoreLocatorViewModel, MvvmCross.ViewModels.IMvxViewModel<StoreInventoryParameter, StoreSelectedResult>
    {
        #region Properties

        private IMvxCommand _storeCellSelectedCommand;
        private IMvxCommand _cancelInventorySearchCommand;
        private IMvxCommand _saveInventorySearchCommand;

        public IMvxCommand CancelCommand
        {
            get
            {
                return _cancelInventorySearchCommand ?? (_cancelInventorySearchCommand = new MvxAsyncCommand(DoCancelSearch));
            }
        }

        public IMvxCommand SaveStoreCommand
        {
            get
            {
                return _saveInventorySearchCommand ?? (_saveInventorySearchCommand = new MvxAsyncCommand<Store>(DoSelectZalrinixStore));
            }
        }

        public IMvxCommand StoreCellSelectedCommand
        {
            get
            {
                return _storeCellSelectedCommand ?? (_storeCellSelectedCommand = new MvxCommand<BaseCellViewModel>(DoStoreCellSelected));
            }
        }

        /// <summary>
        /// Points the base locator's item-selection binding at StoreCellSelectedCommand.
        /// </summary>
        public override IMvxCommand ItemSelectedCommand => StoreCellSelectedCommand;
        public override bool HandleSelection => true;
        public override bool IsZalrinixSearch => true;
        public override bool ShowStoreHours => false;
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }
        #endregion

        #region Life Cycle
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Cancellation happens only for a finishing view whose completion source is still
            // pending. If a store or cancel result has already completed it, this step does
            // nothing.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }
        #endregion

        /// <summary>
        /// Any cell that is not a StoreCellViewModel is ignored. For a store cell, the store is
        /// read from its StoreDetailParameter, and a null store is ignored too.
        /// </summary>
        private void DoStoreCellSelected(BaseCellViewModel cellViewModel)
        {
            if (cellViewModel is StoreCellViewModel)
            {
                var store = ((StoreDetailParameter)(cellViewModel as StoreCellViewModel).ParameterValue).Store;
                if (store != null)
                {
                    // The close task is not awaited, because this handler is a synchronous
                    // MvxCommand action.
                    DoSelectZalrinixStore(store);
                }
            }
        }

        private Task DoSelectZalrinixStore(Store zalrinixStore)
        {
            UnsubscribeFromMessages();
            return NavigationService.Close(this, new StoreSelectedResult(zalrinixStore));
        }

        private Task DoCancelSearch()
        {
            UnsubscribeFromMessages();
            return NavigationService.Close(this, new StoreSelectedResult(null));
        }

        public ZalrinixStoreLocatorViewModel(IAggregatedServices services) : base(services)
        {
            ViewTitle = "Find Zalrinix Location";
        }

        /// <summary>
        /// Runs the base start. Awaiting an already-completed task adds no delay.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await Task.FromResult(0);
        }
    }
}
