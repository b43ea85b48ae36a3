/*
 * Configures a camera barcode scanner that decodes only UPC-A and Code 128, stops scanning through
 * the view model when the page is hidden, and asks the camera to refocus when the user taps.
 */
using System;
using Solvonix.Core.UI.Entities.PageModels.Shared.Barcode;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;


namespace Solvonix.Core.UI.Pages.Shared.Barcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeScannerPage : BaseAppPage<BarcodeScannerPageViewModel>
    {
        public BarcodeScannerPage()
        {
            // Must run before the options are set, because it creates the Zxing view from XAML.
            InitializeComponent();

            Zxing.Options = new MobileBarcodeScanningOptions
            {
                AutoRotate = false,
                UseNativeScanning = true,
                TryHarder = true,
                DelayBetweenAnalyzingFrames = 5,
                DelayBetweenContinuousScans = 5,
                PossibleFormats = new System.Collections.Generic.List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.UPC_A,
                    ZXing.BarcodeFormat.CODE_128
                }
            };
        }

        /// <summary>
        /// Disable the scanner on disapearing
        /// </summary>
        protected override void OnDisappearing()
        {
            // Clearing the model flag before the base call stops scanning while the page is not
            // shown.
            Model.ShouldScan = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// Manually focus the camera on a point of touch
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // No tap position is passed, so the camera refocuses as a whole rather than on the
            // touched point.
            Zxing.AutoFocus();
        }
    }
}
