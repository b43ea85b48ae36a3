/*
 * Xamarin.Forms page for pet details, typed to PetDetailPageViewModel through its generic base
 * page.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetDetailPage : BaseAppPage<PetDetailPageViewModel>
    {
        public PetDetailPage()
        {
            // Builds the controls declared in the paired XAML before any of them are used.
            InitializeComponent();
        }
    }
}
