using Solvonix.Core.UI.Entities.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RepeatDeliveryAddOnOptionsPage : BaseAppPage<Entities.PageModels.MainTabs.Shop.RepeatDeliveryAddOnOptionsPageViewModel>
    {
    }
}
