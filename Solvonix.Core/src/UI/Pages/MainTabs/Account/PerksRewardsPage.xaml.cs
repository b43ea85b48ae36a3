/*
 * Code-behind for a XAML-compiled Xamarin.Forms page built on BaseAppPage with
 * PerksRewardsPageViewModel as its type argument.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
		public PerksRewardsPage()
        {
			// Builds the page from its compiled XAML; its named elements stay null until this
			// call.
			InitializeComponent();
        }
    }
}
