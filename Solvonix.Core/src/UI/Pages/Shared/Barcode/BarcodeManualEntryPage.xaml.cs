/*
 * Defines a Xamarin.Forms page whose code-behind only loads its XAML layout, and whose generic
 * base class ties it to the barcode manual entry view model type.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Controls.DataEntry;
using Solvonix.Core.UI.Controls.Enums;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Entities.PageModels.Shared.Barcode;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Barcode
{
    public partial class BarcodeManualEntryPage : BaseAppPage<BarcodeManualEntryPageViewModel>
    {
        public BarcodeManualEntryPage ()
        {
            // Builds the controls declared in the matching XAML file, so any setup added to this
            // constructor must come after this call.
            InitializeComponent ();
        }
    }
}
