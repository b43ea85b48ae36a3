/*
 * Code-behind for a compiled XAML page whose base class is given the checkout view model type; the
 * constructor only loads the page's XAML.
 */
using Acr.UserDialogs;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckoutRxUserPetsPage : BaseAppPage<CheckoutRxUserPetsPageViewModel>
    {
        public CheckoutRxUserPetsPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
