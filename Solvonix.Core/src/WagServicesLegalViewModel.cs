/*
 * Shows the Wag booking legal terms and returns the user's choice to the caller as a
 * WagServicesLegalResult.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class WagServicesLegalViewModel : BaseResultViewModel<WagServicesLegalResult>
    {
        public IMvxCommand AcceptCommand { get; private set; }

        public IMvxCommand CancelCommand { get; private set; }

        public WagServicesLegalViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            AcceptCommand = new MvxAsyncCommand(DoAccept);
            CancelCommand = new MvxAsyncCommand(DoCancel);
            ViewTitle = "book with Wag!";
        }

        private async Task DoAccept()
        {
            // The acceptance is recorded in Settings before closing. Cancel returns DidAccept
            // false and leaves the setting untouched.
            Settings.AcceptedWagLegal = true;
            await Close(new WagServicesLegalResult { DidAccept = true });
        }

        private async Task DoCancel()
        {
            await Close(new WagServicesLegalResult { DidAccept = false });
        }
    }
}
