/*
 * Backs a barcode scanning screen, handling the torch, cancelling, and moving on to help or manual
 * entry. Scanner is assigned from outside, and the torch and cancel actions do nothing while it is
 * null. Both navigation commands cancel the scanner first and then navigate. The flash label names
 * the action the next tap performs, and its accessibility text is rebuilt from that label, with a
 * tap hint added on platforms other than Android.
 */
using Microsoft.AppCenter.Analytics;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using System.Threading.Tasks;
using ZXing.Mobile;

namespace Solvonix.Core
{
    public class BarcodeScanViewModel : MvxViewModel
    {
        /// <summary>
        /// Only read by the commands, each of which tolerates it being null.
        /// </summary>
        public MobileBarcodeScanner Scanner { get; set; }

        private IMvxCommand _enterBarcodeCommand;
        public IMvxCommand EnterBarcodeCommand => _enterBarcodeCommand ?? (_enterBarcodeCommand = new MvxAsyncCommand(DoEnterBarcodeAsync));

        private IMvxCommand _helpScanCommand;
        public IMvxCommand HelpScanCommand => _helpScanCommand ?? (_helpScanCommand = new MvxAsyncCommand(DoHelpScan));

        private IMvxCommand _cancelScanCommand;
        public IMvxCommand CancelScanCommand => _cancelScanCommand ?? (_cancelScanCommand = new MvxCommand(DoCancelScan));

        private IMvxCommand _toggleFlashCommand;
        public IMvxCommand ToggleFlashCommand => _toggleFlashCommand ?? (_toggleFlashCommand = new MvxCommand(DoToggleFlash));

        private string _flashButtonAccessibilityText;
        public string FlashButtonAccessibilityText
        {
            get
            {
                return _flashButtonAccessibilityText;
            }
            set
            {
                SetProperty(ref _flashButtonAccessibilityText, value);
            }
        }

        private string _flashButtonText;
        public string FlashButtonText
        {
            get
            {
                return _flashButtonText;
            }
            set
            {
                SetProperty(ref _flashButtonText, value);
            }
        }

        public string CancelButtonText => strings.Cancel.ToTitleCase();

        private readonly IMvxNavigationService _navigationService;
        private readonly IPlatformService _platformService;

        public BarcodeScanViewModel(IMvxNavigationService navigationService, IPlatformService platformService)
        {
            FlashButtonText = strings.Flash_On.ToTitleCase();
            _navigationService = navigationService;
            _platformService = platformService;

            // Runs after FlashButtonText is first set, so the accessibility text starts from the
            // initial label.
            SetFlashButtonAccessibilityText();
        }

        private void SetFlashButtonAccessibilityText()
        {
            if (_platformService.GetDeviceInfo().Platform == Platform.Android)
            {
                FlashButtonAccessibilityText = FlashButtonText;
            }
            else
            {
                // For example, a label of Flash On gives the text "Flash On, double tap to
                // activate."
                FlashButtonAccessibilityText = FlashButtonText + ", double tap to activate.";
            }
        }

        void DoToggleFlash()
        {
            if (Scanner == null)
                return;

            // Reads the torch state before toggling, so the label names the following tap's
            // effect: when the torch is on, it turns off and the label reads Flash On.
            if (Scanner.IsTorchOn)
                FlashButtonText = strings.Flash_On.ToTitleCase();
            else
                FlashButtonText = strings.Flash_Off.ToTitleCase();


            Scanner.ToggleTorch();
            // Must come after the label change, because it copies FlashButtonText.
            SetFlashButtonAccessibilityText();
        }

        void DoCancelScan()
        {
            Scanner?.Cancel();
        }

        Task DoHelpScan()
        {
            // Stops any active scan before the help screen is shown.
            DoCancelScan();
            return _navigationService.Navigate<BarcodeScanHelpViewXFViewModel>();
        }

        Task DoEnterBarcodeAsync()
        {
            // Builds a one-entry bundle keyed by the platform name, with this view model's type
            // name as the value.
            var analyticsDict = new System.Collections.Generic.Dictionary<string, string> {
                            {_platformService.GetDeviceInfo().Platform.ToString(), GetType().Name}
                        };

            DoCancelScan();
            return _navigationService.Navigate<BarcodeManualEntryViewModel>(new MvxBundle(analyticsDict));
        }
    }
}
