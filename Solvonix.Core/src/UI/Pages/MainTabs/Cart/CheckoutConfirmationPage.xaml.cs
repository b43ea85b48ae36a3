/*
 * Code-behind for the checkout confirmation page, tied to its XAML layout and typed to its view
 * model through the generic base page.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlFilePath("UI/Pages/MainTabs/Cart/CheckoutConfirmationPage.xaml")]
    public partial class CheckoutConfirmationPage : BaseAppPage<CheckoutConfirmationPageViewModel>
    {
        public CheckoutConfirmationPage()
        {
            // Builds the controls declared in the linked XAML file; without this call the page
            // shows none of that layout.
            InitializeComponent();
        }
    }
}
