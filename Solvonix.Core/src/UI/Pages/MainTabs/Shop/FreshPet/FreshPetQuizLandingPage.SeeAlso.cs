using FFImageLoading.Transformations;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Solvonix.Core.UI.Entities.Models.Shop;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    /// <seealso cref="Solvonix.Core.UI.Pages.BaseAppPage{Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.FreshPetQuizLandingPageViewModel}" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
    }
}
