/*
 * Code-behind for a page whose XAML is compiled at build time; it derives from a generic base page
 * typed to the delete-account page model, and adds no logic of its own.
 */
namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    using Solvonix.Core.UI.ContentViews;
    using Solvonix.Core.UI.Controls.Views;
    using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
    using Solvonix.Core.UI.Resources.Strings;
    using Xamarin.CommunityToolkit.Effects;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteAppAccountPage : BaseAppPage<DeleteAppAccountPageViewModel>
    {
        /// <summary>
        /// Parameterless, so the page model type reaches the page only through the generic base
        /// class argument.
        /// </summary>
        public DeleteAppAccountPage()
        {
            // Initialize the page view
            InitializeComponent();
        }
    }
}
