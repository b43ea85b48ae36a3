/*
 * Code-behind for a compiled-XAML Xamarin.Forms page, tied to its view model type through the base
 * class's generic argument.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GroomingPerkPreviousRewardsPage : BaseAppPage<Entities.PageModels.MainTabs.Services.GroomingPerkPreviousRewardsPageViewModel>
	{
		public GroomingPerkPreviousRewardsPage()
		{
			// Builds the controls declared in the XAML, which must happen before any of them are
			// used.
			InitializeComponent();
		}
	}
}
