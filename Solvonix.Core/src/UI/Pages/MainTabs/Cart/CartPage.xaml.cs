/*
 * Code-behind for a XAML-compiled cart page, bound by its generic base to CartPageViewModel.
 */
using Acr.UserDialogs;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static FFImageLoading.Forms.CachedImage;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartPage : BaseAppPage<CartPageViewModel>
    {
        public CartPage()
        {
            // Builds the controls declared in the page's XAML, so they exist before any later code
            // uses them.
            InitializeComponent();
        }
    }
}
