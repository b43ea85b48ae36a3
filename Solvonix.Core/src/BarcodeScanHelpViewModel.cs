/*
 * Shows a help screen for barcode scanning with a localized, title-cased heading; its cancel
 * command closes the screen and returns the close task.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class BarcodeScanHelpViewModel : BaseViewModel
	{
		private IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public BarcodeScanHelpViewModel(IAggregatedServices services) : base(services)
        {
            ViewTitle = Resources.Localization.strings.help.ToTitleCase();
		}

        private Task DoCancel()
        {
            return Close();
        }
    }
}
