using FFImageLoading.Transformations;
using Solvonix.Core.Common;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Health.ProminentDisplay;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Tile;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.ShellNavigation;
using Solvonix.Core.UI.ShellNavigation.MainTab.Shop;
using Solvonix.Core.Util.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.Common.Interfaces.Services;
using Solvonix.Core.UI.Common.Buttons.Widgets;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    /// <seealso cref="Solvonix.Core.UI.Pages.BaseAppPage{Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.FreshPetQuizLandingPageViewModel}" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
    }
}
