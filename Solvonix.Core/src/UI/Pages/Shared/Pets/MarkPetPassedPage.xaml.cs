/*
 * Xamarin.Forms page tied to MarkPetPassedPageViewModel through BaseAppPage; the constructor only
 * loads its XAML.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets;

public partial class MarkPetPassedPage : BaseAppPage<MarkPetPassedPageViewModel>
{
    public MarkPetPassedPage()
    {
        // Builds the controls declared in the XAML; without it the page shows nothing.
        InitializeComponent();
    }
}
