/*
 * Builds in code the row view for one add-on product on the repeat delivery detail page: a
 * two-column grid with the product image on the left and brand, name, price and quantity stacked
 * on the right. Each child binds to the row's binding context, while taps are routed through
 * CreatePageCommandTap to commands reached from the page element named by PageReferenceName, with
 * the row's context as the parameter. Styles, colors and converters come from GetResource. The
 * grid is put in the accessibility tree with a bound description, and most child elements are
 * marked out of it.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.RepeatDelivery
{
    [XamlFilePath("UI/Pages/Shared/RepeatDelivery/RepeatDeliveryDetailPage.xaml")]
    public partial class RepeatDeliveryDetailPage : BaseAppPage<Entities.PageModels.Shared.RepeatDelivery.RepeatDeliveryDetailPageViewModel>
    {
        /// <summary>
        /// Must match a named element in the page XAML, because commands are found under its Model
        /// property rather than on the row's own binding context, which is the add-on item.
        /// </summary>
        private const string PageReferenceName = "RepeatDeliveryDetailContentPage";

        public RepeatDeliveryDetailPage()
        {
            // Loads the XAML, so the element named by PageReferenceName only exists for FindByName
            // after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Checks the page's own resource dictionary first and falls back to the application
        /// dictionary, so a page-level entry overrides an application-wide one with the same key.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// When singleTap is false, NumberOfTapsRequired keeps the recognizer's default rather than
        /// being set here.
        /// </summary>
        private TapGestureRecognizer CreatePageCommandTap(string commandPath, bool singleTap)
        {
            var tap = new TapGestureRecognizer();
            if (singleTap)
            {
                tap.NumberOfTapsRequired = 1;
            }

            // The command binding targets the named page element, so a path like
            // Model.AddOnRemoveProductCommand resolves from the page instead of from the item.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: FindByName(PageReferenceName)));
            // Binding to "." with no source passes the tapped row's binding context, so the
            // command receives the specific add-on item.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            return tap;
        }

        private View CreateAddOnItemView()
        {
            // Column "Auto" fits the image, 80 wide plus 13 margin on each side for 106 in total,
            // and "*" gives the remaining width to the product details.
            var grid = new Grid
            {
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
                RowSpacing = 0d,
                BackgroundColor = (Color)GetResource("SolvonixWhite"),
                Padding = new Thickness(0d),
                AutomationId = "productCell"
            };
            AutomationProperties.SetIsInAccessibleTree(grid, true);
            // Screen readers announce AddonAccessibilityText for the whole row because the grid is
            // the element kept in the accessibility tree.
            grid.SetBinding(SemanticEffect.DescriptionProperty, new Binding("AddonAccessibilityText"));

            var productImage = new SvgCachedImage
            {
                AutomationId = "productImage",
                WidthRequest = 80d,
                HeightRequest = 105d,
                Margin = new Thickness(13d, 0d, 13d, 0d),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(productImage, 0);
            productImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));
            AutomationProperties.SetIsInAccessibleTree(productImage, false);
            // Tapping the image sends the item to the add-on product detail command.
            productImage.GestureRecognizers.Add(CreatePageCommandTap("Model.AddOnProductDetailCommand", false));
            grid.Children.Add(productImage);

            var productInfoLayout = new StackLayout
            {
                Spacing = 0d,
                Padding = new Thickness(0d),
                AutomationId = "productInfoCell"
            };
            Grid.SetColumn(productInfoLayout, 1);
            AutomationProperties.SetIsInAccessibleTree(productInfoLayout, false);

            var detailsLayout = new StackLayout
            {
                Spacing = 0d,
                Padding = new Thickness(0d)
            };
            AutomationProperties.SetIsInAccessibleTree(detailsLayout, false);

            var brandRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var brandLabel = new Label
            {
                AutomationId = "brandLabel",
                Margin = new Thickness(0d, 13d, 0d, 4d),
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)GetResource("LabelSize10Style")
            };
            brandLabel.SetBinding(Label.TextProperty, new Binding("Brand"));
            AutomationProperties.SetIsInAccessibleTree(brandLabel, false);
            brandRow.Children.Add(brandLabel);

            var removeImage = new SvgCachedImage
            {
                AutomationId = "productImage",
                WidthRequest = 18d,
                HeightRequest = 18d,
                Margin = new Thickness(0d, 15d, 20d, 0d),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // The source is the literal string "XIcon" and the path "." binds to that string
            // itself. The converter turns it into an SVG image source, so the icon does not depend
            // on the row's context.
            removeImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: (IValueConverter)GetResource("StringToSvgImageUrlConverter"), source: "XIcon"));
            AutomationProperties.SetIsInAccessibleTree(removeImage, false);
            // Tapping the icon sends the item to the remove command.
            removeImage.GestureRecognizers.Add(CreatePageCommandTap("Model.AddOnRemoveProductCommand", true));
            brandRow.Children.Add(removeImage);
            detailsLayout.Children.Add(brandRow);

            var nameLabel = new Label
            {
                AutomationId = "nameLabel",
                Margin = new Thickness(0d, 0d, 20d, 0d),
                MaxLines = 2,
                Padding = new Thickness(0d, 0d, 20d, 0d),
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)GetResource("LabelCircularBoldSize15Style")
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            AutomationProperties.SetIsInAccessibleTree(nameLabel, false);
            detailsLayout.Children.Add(nameLabel);

            var priceRow = new StackLayout
            {
                Spacing = 0d,
                AutomationId = "rdPrice",
                Margin = new Thickness(0d, 10d, 0d, 0d),
                Padding = new Thickness(0d, 0d, 20d, 0d),
                Orientation = StackOrientation.Horizontal
            };
            AutomationProperties.SetIsInAccessibleTree(priceRow, false);

            var priceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("LabelCircularBoldSize17Style")
            };
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price"));
            AutomationProperties.SetIsInAccessibleTree(priceLabel, false);
            priceRow.Children.Add(priceLabel);

            // EndAndExpand pushes the quantity group to the right end of the price row, away from
            // the price.
            var quantityLayout = new StackLayout
            {
                Spacing = 0d,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // The gesture sits on the whole group, so tapping either the quantity text or the
            // arrow triggers the quantity update.
            quantityLayout.GestureRecognizers.Add(CreatePageCommandTap("Model.AddOnUpdateQuantityCommand", true));

            var quantityLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("LabelCircularBoldSize14Style")
            };
            AutomationProperties.SetIsInAccessibleTree(quantityLabel, false);
            // The format gives a leading space, the localized QTYText, a colon, a space and Qty.
            // For example, Qty 2 ends the text with ": 2".
            var quantityBinding = new MultiBinding
            {
                StringFormat = " {0}{1} {2}"
            };
            quantityBinding.Bindings.Add(new Binding(".", source: AppResources.QTYText));
            quantityBinding.Bindings.Add(new Binding(".", source: ":"));
            quantityBinding.Bindings.Add(new Binding("Qty"));
            quantityLabel.SetBinding(Label.TextProperty, quantityBinding);
            quantityLayout.Children.Add(quantityLabel);

            var arrowImage = new SvgCachedImage
            {
                AutomationId = "productImage",
                WidthRequest = 10d,
                HeightRequest = 10d,
                Margin = new Thickness(10d, 5d, 0d, 0d),
                VerticalOptions = LayoutOptions.Start
            };
            // Uses the same literal-string-and-converter pattern as the remove icon, here with
            // "ArrowDownIcon".
            arrowImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: (IValueConverter)GetResource("StringToSvgImageUrlConverter"), source: "ArrowDownIcon"));
            AutomationProperties.SetIsInAccessibleTree(arrowImage, false);
            quantityLayout.Children.Add(arrowImage);

            // Nesting order is price row inside the details stack, which sits in the info stack in
            // grid column 1.
            priceRow.Children.Add(quantityLayout);
            detailsLayout.Children.Add(priceRow);
            productInfoLayout.Children.Add(detailsLayout);
            grid.Children.Add(productInfoLayout);

            return grid;
        }
    }
}
