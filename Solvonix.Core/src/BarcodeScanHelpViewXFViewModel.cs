/*
 * Works the same as BarcodeScanHelpViewModel, with a title-cased localized heading and a cancel
 * command that returns the close task, but this class carries the MvxViewWithXamarinForms
 * attribute.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class BarcodeScanHelpViewXFViewModel : BaseViewModel
	{
		private IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public BarcodeScanHelpViewXFViewModel(IAggregatedServices services) : base(services)
        {
            ViewTitle = Resources.Localization.strings.help.ToTitleCase();
		}

        private Task DoCancel()
        {
            return Close();
        }
    }
}
