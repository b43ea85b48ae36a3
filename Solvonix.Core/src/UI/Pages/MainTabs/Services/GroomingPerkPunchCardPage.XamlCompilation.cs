using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroomingPerkPunchCardPage : BaseAppPage<GroomingPerkPunchCardPageViewModel>
    {
    }
}
