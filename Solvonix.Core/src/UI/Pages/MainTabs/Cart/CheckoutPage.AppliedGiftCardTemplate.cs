/*
 * Builds the row template for gift cards applied at checkout: each row shows the card's info text
 * and a small remove icon, and tapping the icon runs the page's remove-gift-card command with that
 * card's Id. Styles and converters are looked up first in the page's own resources, then in the
 * application's.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
        private DataTemplate CreateAppliedGiftCardTemplate()
        {
            // The factory runs once for each row created, so every card gets its own controls and
            // its own tap recognizer.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Start,
                    HeightRequest = 60,
                    Padding = new Thickness(20, 0),
                    Spacing = 0
                };

                var infoLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)GetStaticResource("LabelSize14Style")
                };
                infoLabel.SetBinding(Label.TextProperty, nameof(AppliedGiftCardInfoDisplayModel.AppliedGiftCardInfoText));
                // The label stays in the accessibility tree and its text is supplied as a
                // semantic description, so screen readers announce the card info once.
                AutomationProperties.SetIsInAccessibleTree(infoLabel, true);
                infoLabel.SetBinding(SemanticEffect.DescriptionProperty, nameof(AppliedGiftCardInfoDisplayModel.AppliedGiftCardInfoText));
                layout.Children.Add(infoLabel);

                var removeIcon = new SvgCachedImage
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 15,
                    HeightRequest = 15
                };
                // The path "." with a constant string source makes the bound value the string
                // "XIcon" itself, which the converter then turns into the image source.
                removeIcon.SetBinding(CachedImage.SourceProperty, new Binding(".",
                    converter: (IValueConverter)GetStaticResource("StringToSvgImageUrlConverter"),
                    source: "XIcon"));
                // Only the label is announced, so screen readers do not read the icon.
                AutomationProperties.SetIsInAccessibleTree(removeIcon, false);

                var removeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The row's binding context is the gift card item, so the command must be bound
                // with an explicit source: the element named CheckoutContentPage, through its
                // Model property.
                removeTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("Model.RemoveGiftCardCommand", source: FindByName("CheckoutContentPage")));
                // The card's Id is the parameter, so the command knows which card to remove.
                removeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(AppliedGiftCardInfoDisplayModel.Id));
                removeIcon.GestureRecognizers.Add(removeTap);
                layout.Children.Add(removeIcon);

                return layout;
            });
        }

        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Application resources are read without a check, so a key found in neither dictionary
            // fails here.
            return Application.Current.Resources[key];
        }
    }
}
