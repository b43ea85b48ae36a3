/*
 * Defines the page's constructor, which loads its compiled XAML layout; its base class is typed to
 * the rewards view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage : BaseAppPage<PalsRewardsPageViewModel>
    {


        public PalsRewardsPage()
        {
            // Builds the controls declared in the page's XAML, so code that uses them must run
            // after this call.
            InitializeComponent();
        }
    }
}
