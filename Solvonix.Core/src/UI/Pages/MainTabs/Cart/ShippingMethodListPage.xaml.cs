/*
 * Xamarin.Forms page whose XAML is compiled at build time, derived from BaseAppPage with
 * ShippingMethodListPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShippingMethodListPage : BaseAppPage<ShippingMethodListPageViewModel>
    {
        public ShippingMethodListPage()
        {
            // Builds the controls from the compiled XAML layout.
            InitializeComponent();
        }
    }
}
