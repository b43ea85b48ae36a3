/*
 * Builds the item template for the checkout page's tip choices, where each tip item becomes a
 * tappable TipView. The item supplies the view's texts, border and accessible description. A tap
 * runs the page model's TipSelectedCommand with the item's index.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
        private DataTemplate CreateTipItemTemplate()
        {
            // The factory runs once per templated item, and path-only bindings resolve against
            // that item.
            return new DataTemplate(() =>
            {
                var tipView = new TipView
                {
                    HeightRequest = 56
                };
                AutomationProperties.SetIsInAccessibleTree(tipView, true);
                // A relative basis of 0.25 gives each view a quarter of the flex line's main axis,
                // so four fit side by side.
                FlexLayout.SetBasis(tipView, new FlexBasis(0.25f, true));

                tipView.SetBinding(TipView.TipText1Property, nameof(TipDisplayModel.TipDisplayText1));
                tipView.SetBinding(TipView.TipText2Property, nameof(TipDisplayModel.TipDisplayText2));
                tipView.SetBinding(SemanticEffect.DescriptionProperty, nameof(TipDisplayModel.AccessibilityText));
                tipView.SetBinding(TipView.CustomBorderColorProperty, nameof(TipDisplayModel.BorderColor));
                tipView.SetBinding(TipView.CustomBorderWidthProperty, nameof(TipDisplayModel.BorderWidth));

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The source is the page, because the command lives on the page's Model rather
                // than on the tip item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.TipSelectedCommand", source: this));
                // This binding resolves against the item, so the command learns which tip was
                // tapped.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(TipDisplayModel.CurrentItemIndex));
                tipView.GestureRecognizers.Add(tapGesture);

                return tipView;
            });
        }
	}
}
