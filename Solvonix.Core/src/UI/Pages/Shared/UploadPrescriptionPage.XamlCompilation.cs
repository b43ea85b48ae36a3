using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadPrescriptionPage : BaseAppPage<UploadPrescriptionPageViewModel> {
    }
}
