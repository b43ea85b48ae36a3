/*
 * Code-behind for a compiled XAML page whose base class is typed with
 * UploadPrescriptionPageViewModel.
 */
using FFImageLoading;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Pages.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadPrescriptionPage : BaseAppPage<UploadPrescriptionPageViewModel>
    {
        public UploadPrescriptionPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page would
            // have none of them.
            InitializeComponent();
        }
    }
}
