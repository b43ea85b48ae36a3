/*
 * Hands the view model to the base page, then builds this page's layout from its compiled XAML.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage
    {
        public PalsRewardsPage(PalsRewardsPageViewModel viewModel) : base(viewModel)
        {
            // Runs after the base constructor, so the view model is passed on before any XAML
            // control exists.
            InitializeComponent();
        }
    }
}
