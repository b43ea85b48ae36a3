/*
 * Code-behind for a compiled XAML page typed to WalletListPageViewModel through BaseAppPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WalletListPage : BaseAppPage<WalletListPageViewModel>
	{
        public WalletListPage()
		{
			// Builds the controls declared in XAML; named elements stay null until this call.
			InitializeComponent();
		}
	}
}
