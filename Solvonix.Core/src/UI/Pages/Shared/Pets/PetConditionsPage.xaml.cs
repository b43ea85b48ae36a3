/*
 * Code-behind for a XAML page typed to PetConditionsPageViewModel through its generic base.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetConditionsPage : BaseAppPage<PetConditionsPageViewModel>
    {
        public PetConditionsPage()
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
