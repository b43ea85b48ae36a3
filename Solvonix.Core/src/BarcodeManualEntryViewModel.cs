/*
 * Lets the user type a barcode by hand in place of scanning it. Search checks the single entry
 * field and shows the shared invalid-entries alert if it fails. Otherwise it closes the screen and
 * publishes a BarcodeScanMessage with the typed text, which the search screens' OnBarcodeScanned
 * handlers pick up.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class BarcodeManualEntryViewModel : BaseViewModel
	{
		public EntryCellViewModel BarcodeEntry { get; set; }

		public BarcodeManualEntryViewModel(IAggregatedServices services) : base(services)
		{
			ViewTitle = Resources.Localization.strings.Enter_Barcode;
			// The value starts empty, so Search fails validation until something is typed.
			BarcodeEntry = new EntryCellViewModel(Resources.Localization.strings.Barcode_Number+"*", ValidBarcodeRule)
			{ Value = string.Empty, HintText = Resources.Localization.strings.Barcode_Number, InputType = TextInputType.Numeric};
		}

		private IMvxCommand _cancelCommand;
		public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancel));

		private void DoCancel()
		{
            Close();
		}

		private IMvxCommand _searchCommand;
		public IMvxCommand SearchCommand => _searchCommand ?? (_searchCommand =
			new MvxAsyncCommand(DoSearchAsync));

		private async Task DoSearchAsync()
		{
			if(!this.HasValidEntries())
			{
				await base.ShowInvalidEntriesAlert();
				return;
			}

            await CloseAndPublish(new BarcodeScanMessage(this, BarcodeEntry.Value));
        }

        /// <summary>
        /// The rule rejects only null or empty text; it does not check for digits.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> ValidBarcodeRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }
	}
}
