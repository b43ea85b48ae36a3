/*
 * Builds the item template for a list of recently viewed products, drawing each item as a vertical
 * card that is 150 units wide and binds to RecentlyViewedProductDisplayModel properties. Every
 * binding is a plain path string, so it is resolved against the item's BindingContext at runtime
 * and only fails quietly if the model lacks a property. Tapping anywhere on the card runs the
 * item's own command, with the item passed as the parameter.
 */
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class ProductDetailPage : BaseAppPage<ProductDetailPageViewModel>
    {
        /// <summary>
        /// Static because it uses no page state, so the one template can be shared by any list that
        /// shows these items.
        /// </summary>
        private static DataTemplate CreateRecentlyViewedProductTemplate()
        {
            // The factory runs once for each realized item, so every card gets its own views and
            // gesture recogniser.
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(RecentlyViewedProductDisplayModel.ItemSelectedCommand));
                // The "." path passes the whole display model, not one of its properties, as the
                // command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var productImage = new Image { Aspect = Aspect.AspectFit, HeightRequest = 120 };
                productImage.SetBinding(Image.SourceProperty, nameof(RecentlyViewedProductDisplayModel.ImageUrl));

                var productNameLabel = new Label { MaxLines = 2, LineBreakMode = LineBreakMode.TailTruncation };
                productNameLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.ProductName));

                var repeatDeliveryPriceLabel = new Label();
                repeatDeliveryPriceLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.RepeatDeliveryPrice));

                var repeatDeliveryContainer = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { repeatDeliveryPriceLabel }
                };
                // The row holds only the repeat-delivery price, so hiding the row hides that price
                // as well.
                repeatDeliveryContainer.SetBinding(VisualElement.IsVisibleProperty, nameof(RecentlyViewedProductDisplayModel.IsRepeatDelivery));

                var priceLowLabel = new Label { FontAttributes = FontAttributes.Bold };
                priceLowLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.PriceLow));

                var priceHighLabel = new Label { TextDecorations = TextDecorations.Strikethrough };
                priceHighLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.PriceHigh));
                // The struck-through higher price shows only when MsrpVisible is true; the bold
                // low price always shows.
                priceHighLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(RecentlyViewedProductDisplayModel.MsrpVisible));

                var priceContainer = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { priceLowLabel, priceHighLabel }
                };

                var ratingLabel = new Label();
                // The format keeps one decimal place, so a rating of 4 shows as 4.0.
                ratingLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.Rating), stringFormat: "{0:0.0}");

                var ratingCountLabel = new Label();
                ratingCountLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.RatingCount));

                var ratingContainer = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { ratingLabel, ratingCountLabel }
                };
                // The rating and its count are hidden together as one row.
                ratingContainer.SetBinding(VisualElement.IsVisibleProperty, nameof(RecentlyViewedProductDisplayModel.IsRatingContainerVisible));

                var promotionalTextLabel = new Label();
                promotionalTextLabel.SetBinding(Label.TextProperty, nameof(RecentlyViewedProductDisplayModel.PromotionalText));

                // Children are stacked top to bottom in this order: image, name, repeat delivery,
                // prices, rating, promotion.
                var container = new StackLayout
                {
                    WidthRequest = 150,
                    Children =
                    {
                        productImage,
                        productNameLabel,
                        repeatDeliveryContainer,
                        priceContainer,
                        ratingContainer,
                        promotionalTextLabel
                    }
                };
                // The tap is attached to the outer container, so a tap on any child view counts as
                // selecting the item.
                container.GestureRecognizers.Add(tapGesture);

                return container;
            });
        }
    }
}
