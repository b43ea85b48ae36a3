/*
 * Constructor part of a XAML-compiled page that derives from a base page typed to
 * PerksRewardsPageViewModel.
 */
using Newtonsoft.Json;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
	{
		public PerksRewardsPage()
		{
			// Builds the XAML-defined element tree, so XAML-named fields are assigned before other
			// page code uses them.
			InitializeComponent();
		}
	}
}
