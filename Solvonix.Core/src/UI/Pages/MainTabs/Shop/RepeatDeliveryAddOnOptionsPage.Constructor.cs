/*
 * Constructs the add-on options page, a BaseAppPage typed on its view model, and loads its layout.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class RepeatDeliveryAddOnOptionsPage : BaseAppPage<RepeatDeliveryAddOnOptionsPageViewModel>
    {
        public RepeatDeliveryAddOnOptionsPage()
        {
            // Builds the page's markup-defined elements, so named child controls exist only after
            // this call.
            InitializeComponent();
        }
    }
}
