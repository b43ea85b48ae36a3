/*
 * View model for a page where a barcode number is typed in by hand instead of scanned. Navigation
 * hands it a BarcodeScannerTransferData, and the page keeps that object's callback. The search
 * command checks the text against its validation rules, pops this page, and then passes the typed
 * value to the stored callback. Loading fetches nothing and only marks the page as loaded.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Barcode
{
    public class BarcodeManualEntryPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Set only by the TransferredData setter. DoSearchAsync calls it with the entered text.
        /// </summary>
        private Func<string, Task> _resultFunc;

        public BarcodeManualEntryPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(
            navigatingViewModelHelper)
        {
            Load = new AsyncCommand(() =>
            {
                IsBusy = false;
                LoadCompleted = true;
                return Task.CompletedTask;
            });
            SearchCommand = new AsyncCommand(DoSearchAsync);
            SearchText = new ValidatableObject<string>(AppResources.BarcodeNumberText,  AppResources.BarcodePlaceHolderAccessibilityText)
            {
                Validations = {new NotBlankRule()}
            };
        }

        public ValidatableObject<string> SearchText { get; private set; }

        public ICommand SearchCommand { get; private set; }

        public override object TransferredData
        {
            set
            {
                base.TransferredData = value;
                // Other payload types still reach the base setter, but they leave the previously
                // stored callback unchanged.
                if (value is BarcodeScannerTransferData param) _resultFunc = param.ScanCompleteFunc;
            }
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        private async Task DoSearchAsync()
        {
            // If any validation rule fails, the method returns early, so the page stays open and
            // the callback is not called.
            if (!SearchText.Validate())
                return;
            // The page is popped before the callback runs, so the callback is awaited after this
            // page has left the navigation stack.
            await NavigationHelper.PopAsync(Navigation, false);
            await _resultFunc.Invoke(SearchText.Value);
        }
    }
}
