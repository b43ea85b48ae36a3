/*
 * Compiled XAML page for the services tab, typed on ServicesPageViewModel through its generic
 * base.
 */
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : BaseAppPage<ServicesPageViewModel>
    {
        public ServicesPage()
        {
            // Builds the markup's element tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
