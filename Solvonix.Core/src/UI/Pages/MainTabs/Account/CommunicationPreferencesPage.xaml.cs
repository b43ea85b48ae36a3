/*
 * Code-behind for a compiled XAML page bound to a communication-preferences view model; through
 * the app-state interface it has the model refresh its push-notification item when the app resumes
 * on iOS, and does nothing on start or sleep.
 */
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationPreferencesPage : BaseAppPage<CommunicationPreferencesPageViewModel>, IAppStateAware
    {
        public CommunicationPreferencesPage()
        {
            // Loads the compiled XAML layout, so its controls exist before the page is used.
            this.InitializeComponent();
        }

        public Task OnResumeApplicationAsync()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                Model.SetPushNotificationItem();
            }
            // The refresh runs synchronously, so an already completed task is returned on every
            // platform.
            return Task.CompletedTask;
        }

        public Task OnStartApplicationAsync()
        {
            return Task.CompletedTask;
        }

        public Task OnSleepApplicationAsync()
        {
            return Task.CompletedTask;
        }
    }
}
