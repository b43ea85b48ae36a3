/*
 * Part of the cart page that keeps, in a field set by its constructor, a reference to itself.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CartPage : BaseAppPage<CartPageViewModel>
    {
        private BaseAppPage<CartPageViewModel> CartContentPage;

        public CartPage()
        {
            // The field points to this same page instance, not to a separate child page.
            CartContentPage = this;
        }
    }
}
