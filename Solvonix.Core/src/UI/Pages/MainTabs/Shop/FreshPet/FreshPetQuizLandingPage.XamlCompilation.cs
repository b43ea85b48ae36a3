using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
	{
	}
}
