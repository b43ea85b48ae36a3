/*
 * Code-behind for a Xamarin.Forms page whose compiled XAML layout is paired with its generic
 * view-model base.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroomingPerkPunchCardPage : BaseAppPage<GroomingPerkPunchCardPageViewModel>
    {
        public GroomingPerkPunchCardPage()
        {
            // Builds the controls declared in the matching XAML file; without this call the page
            // shows nothing.
            InitializeComponent();
        }
    }
}
