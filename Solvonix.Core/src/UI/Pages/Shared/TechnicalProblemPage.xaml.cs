/*
 * Keeps the user on this page by hiding the navigation bar's back button and absorbing the
 * hardware back press; when the app resumes, it asks the page model to recheck maintenance status.
 */
using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TechnicalProblemPage : BaseAppPage<TechnicalProblemPageViewModel>, IAppStateAware
    {
        public TechnicalProblemPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Returning true marks the press handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        public Task OnResumeApplicationAsync()
        {
            // A null Model yields a completed task instead of throwing.
            return (Model != null) ? Model.RetryAppMaintenanceStatusAsync() : Task.CompletedTask;
        }

        public async Task OnSleepApplicationAsync()
        {
            await Task.CompletedTask;
        }

        public Task OnStartApplicationAsync()
        {
            return Task.CompletedTask;
        }
    }
}
