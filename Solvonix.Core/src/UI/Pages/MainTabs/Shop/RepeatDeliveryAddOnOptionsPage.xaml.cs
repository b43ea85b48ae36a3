/*
 * Xamarin.Forms page bound to its view model through the generic base; the constructor only loads
 * the paired XAML.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class RepeatDeliveryAddOnOptionsPage : BaseAppPage<RepeatDeliveryAddOnOptionsPageViewModel>
    {
        public RepeatDeliveryAddOnOptionsPage()
        {
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
