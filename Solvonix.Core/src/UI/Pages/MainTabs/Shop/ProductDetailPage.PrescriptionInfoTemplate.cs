/*
 * Builds the product detail page's prescription row template in code rather than XAML. Each row
 * shows a refill icon beside a stack of labels bound to the row's display model, and the model's
 * item-kind flags choose which labels are visible. Styles, colors and converters come from
 * FindResource, which tries the page's resources before the application's. The whole row is
 * exposed to screen readers as one element read from the model's accessibility description, while
 * its children are hidden from them.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.Models.Shop.ProductDetail;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailPage : BaseAppPage<ProductDetailPageViewModel>
    {
        public ProductDetailPage()
        {
            InitializeComponent();

            // The callback passed here, keyed on BindingContext, turns off the navigation stack
            // display.
            this.WhenBinding(
                () => BindingContext,
                disposable =>
                {
                    IsNavigationStackVisible = false;
                });   
                
            disallowSwipeToBack = true;            
        }

        /// <summary>
        /// Looks in the page's own dictionary first, so a page-level entry wins over an application
        /// entry with the same key. If the page has no match, the lookup falls back to the
        /// application indexer, and a key missing there is not caught here.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        private DataTemplate CreatePrescriptionInfoTemplate()
        {
            // The factory runs once per displayed item, so each row gets its own controls.
            // Bindings without an explicit source resolve against that item's BindingContext.
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 15,
                    Padding = new Thickness(16, 10, 20, 12),
                    BackgroundColor = (Color)FindResource("Color39"),
                    AutomationId = "prescriptionItemDisplay"
                };
                itemLayout.SetValue(RoundCornersEffect.CornerRadiusProperty, 8);
                // The container is the only accessible node. Its spoken text comes from
                // AccessibilityDescription, which stands in for the visible labels.
                AutomationProperties.SetIsInAccessibleTree(itemLayout, true);
                itemLayout.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Include);
                itemLayout.SetBinding(SemanticEffect.DescriptionProperty, nameof(PrescriptionInfoDisplayModel.AccessibilityDescription));

                var refillIcon = new SvgCachedImage
                {
                    HeightRequest = 32,
                    WidthRequest = 30,
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.Start
                };
                // Path "." with a string source passes the literal "RxRefillIcon" to the
                // converter, so every row shows the same icon whatever its item.
                refillIcon.SetBinding(
                    FFImageLoading.Forms.CachedImage.SourceProperty,
                    new Binding(".", converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"), source: "RxRefillIcon"));
                AutomationProperties.SetIsInAccessibleTree(refillIcon, false);
                itemLayout.Children.Add(refillIcon);

                var textLayout = new StackLayout
                {
                    Spacing = 2,
                    Margin = new Thickness(0, 2, 0, 0)
                };
                // Hiding the text stack avoids the labels being read again after the container's
                // description.
                textLayout.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.ExcludeWithChildren);

                var titleLabel = new Label
                {
                    Style = (Style)FindResource("LabelCircularBoldSize14Style")
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Title));
                textLayout.Children.Add(titleLabel);

                // Line1Text is bound to two labels with different styles. IsRxOrderItem shows this
                // bold one, and IsRxFoodItem shows the smaller one below.
                var orderLine1Label = new Label
                {
                    Style = (Style)FindResource("LabelCircularBoldSize14Style")
                };
                orderLine1Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line1Text));
                orderLine1Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxOrderItem));
                textLayout.Children.Add(orderLine1Label);

                var foodLine1Label = new Label
                {
                    Style = (Style)FindResource("LabelSize13Style"),
                    Margin = new Thickness(0, 4, 0, 0)
                };
                foodLine1Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line1Text));
                foodLine1Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxFoodItem));
                textLayout.Children.Add(foodLine1Label);

                // Line2Text appears only for order items. For a food item only the title and the
                // 13-size first line remain.
                var line2Label = new Label
                {
                    Style = (Style)FindResource("LabelSize13Style"),
                    Margin = new Thickness(0, 4, 0, 0)
                };
                line2Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line2Text));
                line2Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxOrderItem));
                textLayout.Children.Add(line2Label);

                itemLayout.Children.Add(textLayout);

                return itemLayout;
            });
        }
    }
}
