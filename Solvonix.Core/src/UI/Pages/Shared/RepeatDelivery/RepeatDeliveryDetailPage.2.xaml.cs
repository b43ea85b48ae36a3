using Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.RepeatDelivery
{
    [XamlFilePath("UI/Pages/Shared/RepeatDelivery/RepeatDeliveryDetailPage.xaml")]
    public partial class RepeatDeliveryDetailPage : BaseAppPage<RepeatDeliveryDetailPageViewModel>
    {
    }
}
