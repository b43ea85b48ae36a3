using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddPetPage : BaseAppPage<AddPetPageViewModel>
	{
	}
}
