/*
 * Code-behind for a XAML page whose markup is compiled at build time, typed on
 * PrescriptionUploadConfirmationPageViewModel through BaseAppPage.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class PrescriptionUploadConfirmationPage : BaseAppPage<PrescriptionUploadConfirmationPageViewModel>
  {
    public PrescriptionUploadConfirmationPage()
    {
      // Builds the controls declared in the XAML; without this call the page shows none of them.
      InitializeComponent();
    }
  }
}
