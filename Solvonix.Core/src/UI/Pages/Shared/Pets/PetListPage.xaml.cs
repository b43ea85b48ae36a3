/*
 * Defines a XAML page class whose base type is parameterized with PetListPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        public PetListPage()
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
