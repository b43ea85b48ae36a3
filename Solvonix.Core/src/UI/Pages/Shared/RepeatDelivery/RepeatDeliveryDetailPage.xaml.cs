/*
 * Code-behind for a Xamarin.Forms page whose base class takes RepeatDeliveryDetailPageViewModel as
 * its type argument.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.RepeatDelivery
{
    public partial class RepeatDeliveryDetailPage : BaseAppPage<RepeatDeliveryDetailPageViewModel>
    {
        public RepeatDeliveryDetailPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page has
            // none.
            InitializeComponent();
        }
    }
}
