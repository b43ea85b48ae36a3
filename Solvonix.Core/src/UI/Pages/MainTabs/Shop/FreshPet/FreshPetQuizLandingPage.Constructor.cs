/*
 * Xamarin.Forms page whose XAML is compiled at build time and whose view model type is set through
 * BaseAppPage.
 */
#region

using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        public FreshPetQuizLandingPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
