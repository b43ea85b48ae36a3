using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;
using Solvonix.Core.UI.Pages.MainTabs.Shop.Controls;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CartPage : BaseAppPage<CartPageViewModel>
    {
        
    }
}
