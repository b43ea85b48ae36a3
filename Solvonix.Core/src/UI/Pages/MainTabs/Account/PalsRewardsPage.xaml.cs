/*
 * Code-behind for a compiled XAML page whose generic base takes PalsRewardsPageViewModel; the
 * constructor only loads the markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage : BaseAppPage<PalsRewardsPageViewModel>
    {
        public PalsRewardsPage()
        {
            // Builds the elements declared in the XAML, so named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
