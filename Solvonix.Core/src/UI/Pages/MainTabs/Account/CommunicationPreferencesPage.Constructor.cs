using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Pages;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationPreferencesPage : BaseAppPage<CommunicationPreferencesPageViewModel>, IAppStateAware
    {
        /// <summary>
        /// The constructor only loads the XAML; the view model type comes from the generic
        /// base and the XAML TypeArguments.
        /// </summary>
        public CommunicationPreferencesPage()
        {
            InitializeComponent();
        }
    }
}
