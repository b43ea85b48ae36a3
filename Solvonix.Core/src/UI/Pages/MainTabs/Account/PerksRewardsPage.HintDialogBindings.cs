/*
 * Binds four properties of the page's hint dialog to same-named paths on
 * PalsPerksQualifyingProductsDisplayModel, so the dialog shows one qualifying product's text. The
 * bindings set no Source, so they resolve against the dialog's BindingContext.
 */
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
        /// <summary>
        /// Each binding is built in its own block and then attached. Calling this again replaces
        /// the binding already on each property rather than adding a second one.
        /// </summary>
        private void BindHintDialog()
        {
            Binding hintAccessibilityTextBinding;
            {
                hintAccessibilityTextBinding = new Binding();
                // With no Mode set, this binding uses the default mode of the target dialog
                // property.
                hintAccessibilityTextBinding.Path = nameof(PalsPerksQualifyingProductsDisplayModel.HintAccessibilityText);
            }
            Binding purchaseDateTextBinding;
            {
                purchaseDateTextBinding = new Binding();
                purchaseDateTextBinding.Path = nameof(PalsPerksQualifyingProductsDisplayModel.PurchaseDateText);
                // OneWay means changes made on the dialog never flow back to the model.
                purchaseDateTextBinding.Mode = BindingMode.OneWay;
            }
            Binding titleTextBinding;
            {
                titleTextBinding = new Binding();
                titleTextBinding.Path = nameof(PalsPerksQualifyingProductsDisplayModel.Name);
            }
            Binding priceTextBinding;
            {
                priceTextBinding = new Binding();
                priceTextBinding.Path = nameof(PalsPerksQualifyingProductsDisplayModel.PriceText);
                priceTextBinding.Mode = BindingMode.OneWay;
            }

            // nameof only checks the path name when compiling. If the dialog's context lacks that
            // property, the property is left unbound.
            this.HintDialog.SetBinding(IDialog.HintAccessibilityTextProperty, hintAccessibilityTextBinding);

            this.HintDialog.SetBinding(IDialog.PurchaseDateTextProperty, purchaseDateTextBinding);

            this.HintDialog.SetBinding(IDialog.TitleTextProperty, titleTextBinding);

            this.HintDialog.SetBinding(IDialog.PriceTextProperty, priceTextBinding);
        }
    }
}
