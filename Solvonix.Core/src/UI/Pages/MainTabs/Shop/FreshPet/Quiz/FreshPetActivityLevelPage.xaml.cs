/*
 * Code-behind for a quiz page whose XAML view is compiled at build time and bound by type to its
 * activity-level view model.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetActivityLevelPage : BaseAppPage<FreshPetActivityLevelPageViewModel>
    {
        public FreshPetActivityLevelPage()
        {
            // Builds the controls declared in the XAML, so named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
