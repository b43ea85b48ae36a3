using Xamarin.Essentials;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.Modals;
using Solvonix.Core.ApiClient.Entities.Cart;
using Solvonix.Core.ApiClient.Entities.Cart.Request;
using Solvonix.Core.ApiClient.Entities.Cart.Response;
using Solvonix.Core.ApiClient.Entities.CreditCard.Request;
using Solvonix.Core.UI.Common.Bases;
using Solvonix.Core.UI.Controls.GestureListeners;
using Solvonix.Core.UI.Entities.AppConstants;
using Solvonix.Core.UI.Entities.Delegates;
using Solvonix.Core.UI.Entities.OptionsTemplates;
using Solvonix.Core.UI.Entities.UIModels.GenericSuggestions.Location;
using Solvonix.Core.UI.Entities.UIModels.Offers;
using Solvonix.Core.UI.Entities.UIModels.Offers.Entities;
using Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;
using Solvonix.Core.UI.Pages.ModalPages.PickerModalPages;
using Solvonix.Core.Utilities.Helpers.Applications;
using Solvonix.Core.Utilities.Helpers.HttpClient;
using Solvonix.Core.Utilities.Resources.Localizations.Language;
using Solvonix.Core.Utilities.Resources.Styles;
using Solvonix.Core.Utilities.Services.Autofill;
using Solvonix.Core.Utilities.Services.NativeNavigation;
using Solvonix.Core.Utilities.Services.Navigation;
using Solvonix.Core.Utilities.Services.SnackBar;
using CoreContract = Solvonix.Core.Utilities.Helpers.CoreContract.CoreContract;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
        #region Constructors

        public CheckoutPage()
        {
            // InitializeComponent loads the XAML and assigns the named elements, so any code that
            // touches those elements must run after this call.
            InitializeComponent();
        }

        #endregion

        #region Templates

        /// <summary>
        /// Each read of this property builds a new DataTemplate, and the template's factory creates
        /// a fresh ProductItemsSliderContentView for every item it realizes, so no view instance is
        /// shared between items. Cache the template if it should be reused.
        /// </summary>
        private DataTemplate ProductItemsSliderTemplate => new DataTemplate(() => new ProductItemsSliderContentView());

        #endregion
    }
}
