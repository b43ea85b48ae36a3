/*
 * Page typed to its scanner-help view model; its constructor only loads the XAML layout.
 */
namespace Solvonix.Core.UI.Pages.Shared.Barcode
{
    public partial class BarcodeScannerHelpPage : BaseAppPage<Entities.PageModels.Shared.Barcode.BarcodeScannerHelpPageViewViewModel>
    {
        public BarcodeScannerHelpPage()
        {
            // Creates the controls declared in XAML; skipping it leaves the page empty.
            InitializeComponent();
        }
    }
}
