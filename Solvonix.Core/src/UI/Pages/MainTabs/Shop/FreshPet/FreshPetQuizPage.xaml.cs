/*
 * Xamarin.Forms page code-behind whose XAML is compiled at build time, with its view model type
 * given to the generic base page.
 */
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FreshPetQuizPage : Solvonix.Core.UI.Pages.BaseAppPage<FreshPetQuizPageViewModel>
	{
		public FreshPetQuizPage ()
		{
			// Builds the elements defined in the page's XAML, so named elements stay null until
			// this runs.
			InitializeComponent ();
		}
	}
}
