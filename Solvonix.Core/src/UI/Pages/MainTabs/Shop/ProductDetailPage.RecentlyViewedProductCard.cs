/*
 * Builds the visual tree for one recently viewed product card entirely in code: a white stack 150
 * wide holding an image, the name, an optional repeat-delivery row, a price row, an optional
 * rating row and promotional text. Each call creates a new tree, and every displayed value comes
 * from a binding against the card's binding context. Styles, colors and the converter are looked
 * up by key, first in parentValues and then in the application resources. A tap anywhere on the
 * card runs ItemSelectedCommand for that item, and most children are hidden from the semantic
 * tree.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
	public partial class ProductDetailPage : BaseAppPage<ProductDetailPageViewModel>
	{
		private sealed partial class RecentlyViewedProductCardTemplate
		{
			internal object LoadDataTemplate()
			{
				// Walks parentValues in order and returns the first match from a VisualElement's
				// Resources, skipping entries that are not VisualElements. If none has the key, it
				// falls back to the application dictionary, whose indexer throws
				// KeyNotFoundException for an unknown key. Each caller casts the result, so a
				// resource of the wrong type also throws.
				object FindResource(string key)
				{
					foreach (var parent in parentValues)
					{
						if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
							return value;
					}
					return Application.Current.Resources[key];
				}

				var layout = new StackLayout
				{
					Padding = new Thickness(5, 10, 10, 5),
					WidthRequest = 150,
					BackgroundColor = Color.White,
					Spacing = 0
				};

				var tapGestureRecognizer = new TapGestureRecognizer
				{
					NumberOfTapsRequired = 1
				};
				// Both paths resolve against the card's binding context, so the item itself must
				// expose ItemSelectedCommand. The "." path then passes that same item as the
				// command parameter.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemSelectedCommand"));
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				layout.GestureRecognizers.Add(tapGestureRecognizer);

				var productImage = new SvgCachedImage
				{
					AutomationId = "recentlyViewedImage",
					HeightRequest = 100,
					Aspect = Aspect.AspectFit,
					Margin = new Thickness(0, 0, 15, 0)
				};
				AutomationProperties.SetHelpText(productImage, ",");
				productImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));
				// Leaves the image out of the semantic tree so screen readers skip it.
				productImage.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
				layout.Children.Add(productImage);

				var productNameLabel = new Label
				{
					Margin = new Thickness(0, 10, 0, 0),
					MaxLines = 2,
					Style = (Style)FindResource("LabelCircularBoldSize12Style"),
					TextColor = (Color)FindResource("SolvonixNavy")
				};
				productNameLabel.SetBinding(Label.TextProperty, new Binding("ProductName"));
				productNameLabel.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
				layout.Children.Add(productNameLabel);

				var repeatDeliveryLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Start
				};
				// The whole row is hidden when IsRepeatDelivery is false. ExcludeWithChildren
				// removes the row and its children from the semantic tree together.
				repeatDeliveryLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRepeatDelivery"));
				repeatDeliveryLayout.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.ExcludeWithChildren);

				var repeatDeliveryPriceLabel = new Label
				{
					Style = (Style)FindResource("LabelCircularBoldSize14Style"),
					TextColor = (Color)FindResource("SolvonixCharcoal")
				};
				repeatDeliveryPriceLabel.SetBinding(Label.TextProperty, new Binding("RepeatDeliveryPrice"));
				repeatDeliveryLayout.Children.Add(repeatDeliveryPriceLabel);

				var repeatDeliveryIcon = new SvgCachedImage
				{
					AutomationId = "repeatDeliveryIcon",
					HeightRequest = 12,
					Aspect = Aspect.AspectFit
				};
				AutomationProperties.SetHelpText(repeatDeliveryIcon, ",");
				repeatDeliveryIcon.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
				// The source is the constant string "RepeatDeliveryHorizontalLogo" with path ".",
				// so the icon does not depend on the item. The StringToSvgImageUrlConverter
				// resource turns that string into the image source.
				repeatDeliveryIcon.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"), source: "RepeatDeliveryHorizontalLogo"));
				repeatDeliveryLayout.Children.Add(repeatDeliveryIcon);
				layout.Children.Add(repeatDeliveryLayout);

				var priceLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Start
				};
				priceLayout.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.ExcludeWithChildren);

				// The low price has no visibility binding, so it is always shown in the price row.
				var priceLowLabel = new Label
				{
					Style = (Style)FindResource("LabelCircularBoldSize14Style"),
					TextColor = (Color)FindResource("SolvonixCharcoal")
				};
				priceLowLabel.SetBinding(Label.TextProperty, new Binding("PriceLow"));
				priceLayout.Children.Add(priceLowLabel);

				var priceHighLabel = new Label
				{
					TextDecorations = TextDecorations.Strikethrough,
					Style = (Style)FindResource("LabelCircularBoldSize14Style"),
					TextColor = (Color)FindResource("SolvonixDarkGray")
				};
				priceHighLabel.SetBinding(Label.TextProperty, new Binding("PriceHigh"));
				// The struck-through high price appears only while MsrpVisible is true.
				priceHighLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("MsrpVisible"));
				priceLayout.Children.Add(priceHighLabel);
				layout.Children.Add(priceLayout);

				var ratingLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Start,
					AutomationId = "ratingLayoyut"
				};
				ratingLayout.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.ExcludeWithChildren);
				ratingLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRatingContainerVisible"));

				var ratingsView = new RatingsView
				{
					AutomationId = "starRatingIconAction",
					HeightRequest = 30,
					HorizontalOptions = LayoutOptions.Start
				};
				AutomationProperties.SetHelpText(ratingsView, ",");
				// The view is read-only. With the OneWay binding, the rating flows from the item
				// to the view and is never written back.
				ratingsView.SetValue(RatingsView.IsEditableProperty, false);
				ratingsView.SetBinding(RatingsView.RatingProperty, new Binding("Rating", BindingMode.OneWay));
				ratingLayout.Children.Add(ratingsView);

				var reviewCountLabel = new Label
				{
					AutomationId = "reviewCountDisplay",
					Margin = new Thickness(20, 0, 0, 0),
					Style = (Style)FindResource("LabelCircularBoldSize18Style"),
					TextColor = (Color)FindResource("SolvonixCharcoal")
				};
				AutomationProperties.SetHelpText(reviewCountLabel, ",");
				reviewCountLabel.SetBinding(Label.TextProperty, new Binding("RatingCount"));
				ratingLayout.Children.Add(reviewCountLabel);
				layout.Children.Add(ratingLayout);

				// Unlike the optional rows above, this label has no visibility binding, so it
				// stays in the stack even when PromotionalText is empty.
				var promotionalLabel = new Label
				{
					Margin = new Thickness(0, 5, 0, 0),
					Style = (Style)FindResource("LabelCircularBoldSize12Style"),
					TextColor = (Color)FindResource("SuccessGreen")
				};
				promotionalLabel.SetBinding(Label.TextProperty, new Binding("PromotionalText"));
				promotionalLabel.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
				layout.Children.Add(promotionalLabel);

				// The caller receives the root stack typed as object.
				return layout;
			}
		}
	}
}
