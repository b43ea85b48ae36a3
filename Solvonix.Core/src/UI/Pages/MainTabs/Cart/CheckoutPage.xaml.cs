/*
 * Code-behind for a checkout page tied to CheckoutPageViewModel through its generic base page; it
 * loads its XAML and supplies a template for product slider views.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;
using CoreContract = Solvonix.Core.Utilities.Helpers.CoreContract.CoreContract;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
        #region Constructors

        public CheckoutPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Templates

        /// <summary>
        /// Each read returns a new DataTemplate, which creates a fresh
        /// ProductItemsSliderContentView for every item it renders.
        /// </summary>
        private DataTemplate ProductItemsSliderTemplate => new DataTemplate(() => new ProductItemsSliderContentView());

        #endregion
    }
}
