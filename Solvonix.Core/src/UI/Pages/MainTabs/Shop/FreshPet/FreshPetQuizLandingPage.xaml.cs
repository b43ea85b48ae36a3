/*
 * Code-behind for a compiled XAML page whose view model type, FreshPetQuizLandingPageViewModel, is
 * passed to BaseAppPage.
 */
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        public FreshPetQuizLandingPage()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
