/*
 * Builds the whole item cell in code: pause, cancel and skip buttons, a discontinued notice,
 * product details, and tappable quantity and schedule rows. Every text, command and visibility
 * value is bound by property name to the BindingContext. Styles, colors and converters are looked
 * up with GetResource.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class cell_repeat_item_info: BaseContentView
    {       
        private StackLayout ScheduleLayout;
        private SvgCachedImage arrow;

        public cell_repeat_item_info()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var rootLayout = new StackLayout
            {
                BackgroundColor = (Color)GetResource("color_light_gray")
            };
            AutomationProperties.SetIsInAccessibleTree(rootLayout, false);

            // Pause / cancel / skip actions
            var actionsGrid = new Grid
            {
                BackgroundColor = (Color)GetResource("light_gray_background"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 10, 10, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            actionsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPendingRxDelivery", converter: InvertedBoolConverter()));
            AutomationProperties.SetIsInAccessibleTree(actionsGrid, false);

            var pauseButton = new Button
            {
                WidthRequest = 100,
                HeightRequest = 36,
                FontSize = 13,
                Style = (Style)GetResource("MyTheme.AlwaysBlueButton")
            };
            Grid.SetColumn(pauseButton, 0);
            pauseButton.SetBinding(Button.TextProperty, "PauseButtonText");
            pauseButton.SetBinding(Button.CommandProperty, "PauseCommand");
            pauseButton.SetBinding(VisualElement.IsVisibleProperty, "PauseButtonVisible");
            AutomationProperties.SetIsInAccessibleTree(pauseButton, true);
            pauseButton.SetBinding(SemanticEffect.DescriptionProperty, "PauseButtonText");
            actionsGrid.Children.Add(pauseButton);

            var cancelButton = new Button
            {
                WidthRequest = 100,
                HeightRequest = 36,
                FontSize = 13,
                Text = "Cancel",
                Style = (Style)GetResource("MyTheme.AlwaysBlueButton")
            };
            Grid.SetColumn(cancelButton, 1);
            cancelButton.SetBinding(Button.CommandProperty, "CancelItemCommand");
            AutomationProperties.SetIsInAccessibleTree(cancelButton, true);
            actionsGrid.Children.Add(cancelButton);

            var skipButton = new Button
            {
                WidthRequest = 100,
                HeightRequest = 36,
                FontSize = 13,
                Text = "Skip Next",
                Style = (Style)GetResource("MyTheme.AlwaysBlueButton")
            };
            Grid.SetColumn(skipButton, 2);
            skipButton.SetBinding(Button.CommandProperty, "SkipCommand");
            skipButton.SetBinding(VisualElement.IsVisibleProperty, "IsSkipButtonVisible");
            AutomationProperties.SetIsInAccessibleTree(skipButton, true);
            actionsGrid.Children.Add(skipButton);

            rootLayout.Children.Add(actionsGrid);

            // Discontinued notice
            var discontinuedFrame = new Frame
            {
                Margin = new Thickness(15),
                Padding = new Thickness(1),
                CornerRadius = 7,
                BackgroundColor = (Color)GetResource("cell_light_white"),
                BorderColor = (Color)GetResource("solvonix_new_orange"),
                HasShadow = false
            };
            discontinuedFrame.SetBinding(VisualElement.IsVisibleProperty, "IsDiscontinued");

            var discontinuedLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            AutomationProperties.SetIsInAccessibleTree(discontinuedLayout, true);
            discontinuedLayout.SetBinding(SemanticEffect.DescriptionProperty, new MultiBinding
            {
                StringFormat = "{0} ,See Recommended Replacement,Double tap to activate",
                Bindings = { new Binding("DiscontinuedMessage") }
            });
            var recommendedTap = new TapGestureRecognizer();
            recommendedTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowRecommendedProductsCommand");
            discontinuedLayout.GestureRecognizers.Add(recommendedTap);

            var discontinuedMessageLabel = new Label
            {
                Margin = new Thickness(10),
                TextColor = (Color)GetResource("solvonix_new_orange")
            };
            discontinuedMessageLabel.SetBinding(Label.TextProperty, "DiscontinuedMessage");
            discontinuedLayout.Children.Add(discontinuedMessageLabel);

            var recommendedLabel = new Label
            {
                Margin = new Thickness(10),
                TextColor = (Color)GetResource("solvonix_new_orange"),
                Text = "See Recommended Replacement",
                FontAttributes = FontAttributes.Bold
            };
            discontinuedLayout.Children.Add(recommendedLabel);

            discontinuedFrame.Content = discontinuedLayout;
            rootLayout.Children.Add(discontinuedFrame);

            // Item header
            var itemHeaderLabel = new Label
            {
                Text = "Item",
                Style = (Style)GetResource("MyTheme.TextView.Bold.18point"),
                Margin = new Thickness(10, 14, 0, 10)
            };
            AutomationProperties.SetIsInAccessibleTree(itemHeaderLabel, true);
            itemHeaderLabel.SetValue(SemanticEffect.HintProperty, "Header");
            rootLayout.Children.Add(itemHeaderLabel);

            // Item details
            var itemGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(itemGrid, true);
            itemGrid.SetBinding(SemanticEffect.DescriptionProperty, "ItemCellAccessibilityText");
            var productTap = new TapGestureRecognizer();
            productTap.SetBinding(TapGestureRecognizer.CommandProperty, "GoToPDPCommand");
            itemGrid.GestureRecognizers.Add(productTap);

            var productImage = new SvgCachedImage
            {
                AutomationId = "product_image",
                WidthRequest = 80,
                HeightRequest = 105,
                Margin = new Thickness(13, 26, 13, 30),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(productImage, 0);
            productImage.SetBinding(SvgCachedImage.SourceProperty, "ImageUrl");
            AutomationProperties.SetIsInAccessibleTree(productImage, false);
            itemGrid.Children.Add(productImage);

            var detailsOuterLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0)
            };
            Grid.SetColumn(detailsOuterLayout, 1);
            AutomationProperties.SetIsInAccessibleTree(detailsOuterLayout, false);

            var detailsLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(detailsLayout, false);

            var brandLabel = new Label
            {
                AutomationId = "brandLabel",
                Margin = new Thickness(0, 26, 0, 4),
                Style = (Style)GetResource("MyTheme.TextView.Tiny")
            };
            brandLabel.SetBinding(Label.TextProperty, "BrandText");
            AutomationProperties.SetIsInAccessibleTree(brandLabel, false);
            detailsLayout.Children.Add(brandLabel);

            var nameLabel = new Label
            {
                AutomationId = "nameLabel",
                Style = (Style)GetResource("MyTheme.TextView.Bold.15point")
            };
            nameLabel.SetBinding(Label.TextProperty, "NameText");
            AutomationProperties.SetIsInAccessibleTree(nameLabel, false);
            detailsLayout.Children.Add(nameLabel);

            var priceLayout = new StackLayout
            {
                Spacing = 0,
                AutomationId = "rd_price",
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            AutomationProperties.SetIsInAccessibleTree(priceLayout, false);

            var priceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("MyTheme.TextView.Bold.13point")
            };
            priceLabel.SetBinding(Label.TextProperty, "PriceText");
            AutomationProperties.SetIsInAccessibleTree(priceLabel, false);
            priceLayout.Children.Add(priceLabel);

            var repeatDeliveryIcon = new SvgCachedImage
            {
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 10,
                HeightRequest = 10,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(5, 0, 4, 0),
                Source = ImageFromResource("Drawable/ic_repeatdelivery_icon/svg")
            };
            AutomationProperties.SetIsInAccessibleTree(repeatDeliveryIcon, false);
            priceLayout.Children.Add(repeatDeliveryIcon);

            var repeatDeliveryLabel = new Label
            {
                Text = "repeat delivery",
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("MyTheme.TextView.Small")
            };
            AutomationProperties.SetIsInAccessibleTree(repeatDeliveryLabel, false);
            priceLayout.Children.Add(repeatDeliveryLabel);

            detailsLayout.Children.Add(priceLayout);

            var petNameLayout = new StackLayout
            {
                Spacing = 0,
                AutomationId = "rx_pet_name",
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            petNameLayout.SetBinding(VisualElement.IsVisibleProperty, "RxPetNameVisible");
            AutomationProperties.SetIsInAccessibleTree(petNameLayout, false);

            var petInfoLabel = new Label
            {
                Text = "Pet Information:",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("MyTheme.TextView.Bold.13point")
            };
            AutomationProperties.SetIsInAccessibleTree(petInfoLabel, false);
            petNameLayout.Children.Add(petInfoLabel);

            var petNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 0, 0, 0),
                Style = (Style)GetResource("MyTheme.TextView.Small")
            };
            petNameLabel.SetBinding(Label.TextProperty, "RxPetName");
            AutomationProperties.SetIsInAccessibleTree(petNameLabel, false);
            petNameLayout.Children.Add(petNameLabel);

            detailsLayout.Children.Add(petNameLayout);

            var vetNameLayout = new StackLayout
            {
                Spacing = 0,
                AutomationId = "rx_vet_name",
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            vetNameLayout.SetBinding(VisualElement.IsVisibleProperty, "RxVetNameVisible");
            AutomationProperties.SetIsInAccessibleTree(vetNameLayout, false);

            var vetInfoLabel = new Label
            {
                Text = "Vet Information:",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("MyTheme.TextView.Bold.13point")
            };
            AutomationProperties.SetIsInAccessibleTree(vetInfoLabel, false);
            vetNameLayout.Children.Add(vetInfoLabel);

            var vetNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 0, 0, 0),
                Style = (Style)GetResource("MyTheme.TextView.Small")
            };
            vetNameLabel.SetBinding(Label.TextProperty, "RxVetName");
            AutomationProperties.SetIsInAccessibleTree(vetNameLabel, false);
            vetNameLayout.Children.Add(vetNameLabel);

            detailsLayout.Children.Add(vetNameLayout);

            var rxPendingLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, 10),
                Style = (Style)GetResource("MyTheme.TextView.Small")
            };
            rxPendingLabel.SetBinding(Label.TextProperty, "RxPendingMessage");
            rxPendingLabel.SetBinding(VisualElement.IsVisibleProperty, "RxPendingMessageVisible");
            AutomationProperties.SetIsInAccessibleTree(rxPendingLabel, false);
            detailsLayout.Children.Add(rxPendingLabel);

            detailsOuterLayout.Children.Add(detailsLayout);
            itemGrid.Children.Add(detailsOuterLayout);
            rootLayout.Children.Add(itemGrid);

            // Quantity & schedule header
            var quantityScheduleHeaderLabel = new Label
            {
                Text = "Quantity & Schedule",
                Style = (Style)GetResource("MyTheme.TextView.Bold.18point"),
                Margin = new Thickness(10, 10, 0, 6)
            };
            quantityScheduleHeaderLabel.SetBinding(VisualElement.IsVisibleProperty, "QuantityAndScheduleVisible");
            AutomationProperties.SetIsInAccessibleTree(quantityScheduleHeaderLabel, true);
            quantityScheduleHeaderLabel.SetValue(SemanticEffect.HintProperty, "Header");
            rootLayout.Children.Add(quantityScheduleHeaderLabel);

            var quantityScheduleLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                IsClippedToBounds = false,
                Padding = new Thickness(0),
                Spacing = 0
            };
            quantityScheduleLayout.SetBinding(VisualElement.IsVisibleProperty, "QuantityAndScheduleVisible");
            AutomationProperties.SetIsInAccessibleTree(quantityScheduleLayout, false);

            // Quantity row
            var quantityRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 10, 10, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(quantityRow, true);
            quantityRow.SetBinding(SemanticEffect.DescriptionProperty, new MultiBinding
            {
                StringFormat = " ,QUANTITY PER SHIPMENT , {0} ,Double tap to activate",
                Bindings = { new Binding("QuantityText") }
            });
            var quantityTap = new TapGestureRecognizer();
            quantityTap.SetBinding(TapGestureRecognizer.CommandProperty, "QtyCommand");
            quantityRow.GestureRecognizers.Add(quantityTap);

            var quantityTextLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 5, 0),
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 10)
            };
            AutomationProperties.SetIsInAccessibleTree(quantityTextLayout, false);

            var quantityPromptLabel = new Label
            {
                AutomationId = "quantity_per_shipment",
                Text = "QUANTITY PER SHIPMENT",
                Style = (Style)GetResource("MyTheme.TextView.11point")
            };
            AutomationProperties.SetIsInAccessibleTree(quantityPromptLabel, false);
            quantityTextLayout.Children.Add(quantityPromptLabel);

            var quantityLabel = new Label
            {
                AutomationId = "quatity",
                Style = (Style)GetResource("MyTheme.TextView.Bold.13point")
            };
            quantityLabel.SetBinding(Label.TextProperty, "QuantityText");
            AutomationProperties.SetIsInAccessibleTree(quantityLabel, false);
            quantityTextLayout.Children.Add(quantityLabel);

            quantityRow.Children.Add(quantityTextLayout);

            var quantityDisclosure = new SvgCachedImage
            {
                AutomationId = "qty_disclosure",
                WidthRequest = 11,
                HeightRequest = 17,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 10, 0),
                Source = ImageFromResource("Drawable/btn_arrow_forward/svg"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            quantityDisclosure.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRxDelivery", converter: InvertedBoolConverter()));
            AutomationProperties.SetIsInAccessibleTree(quantityDisclosure, false);
            quantityRow.Children.Add(quantityDisclosure);

            quantityScheduleLayout.Children.Add(quantityRow);

            var separator = new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)GetResource("color_light_gray")
            };
            AutomationProperties.SetIsInAccessibleTree(separator, false);
            quantityScheduleLayout.Children.Add(separator);

            // Schedule row
            var scheduleRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 10, 10, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(scheduleRow, true);
            scheduleRow.SetBinding(SemanticEffect.DescriptionProperty, new MultiBinding
            {
                StringFormat = " ,SHIP THIS ITEM, {0},{1} ,Double tap to activate",
                Bindings =
                {
                    new Binding("ScheduleText"),
                    new Binding("NextDeliveryText")
                }
            });
            var scheduleTap = new TapGestureRecognizer();
            scheduleTap.SetBinding(TapGestureRecognizer.CommandProperty, "ScheduleCommand");
            scheduleRow.GestureRecognizers.Add(scheduleTap);

            ScheduleLayout = new StackLayout
            {
                StyleId = "ScheduleLayout",
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            AutomationProperties.SetIsInAccessibleTree(ScheduleLayout, false);

            var schedulePromptLabel = new Label
            {
                AutomationId = "schedule_prompt",
                Text = "SHIP THIS ITEM",
                Style = (Style)GetResource("MyTheme.TextView.11point"),
                Margin = new Thickness(0, 0, 5, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(schedulePromptLabel, false);
            ScheduleLayout.Children.Add(schedulePromptLabel);

            var scheduleLabel = new Label
            {
                AutomationId = "schedule",
                Style = (Style)GetResource("MyTheme.TextView.Bold.13point"),
                Margin = new Thickness(0, 0, 5, 15)
            };
            scheduleLabel.SetBinding(Label.TextProperty, "ScheduleText");
            AutomationProperties.SetIsInAccessibleTree(scheduleLabel, false);
            ScheduleLayout.Children.Add(scheduleLabel);

            scheduleRow.Children.Add(ScheduleLayout);

            var nextDeliveryButton = new Button
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = "CircularBold",
                TextColor = (Color)GetResource("white"),
                HeightRequest = 30,
                Margin = new Thickness(5, 0, 20, 5),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 65,
                BackgroundColor = (Color)GetResource("teal"),
                AutomationId = "next",
                CornerRadius = 5
            };
            nextDeliveryButton.SetBinding(Button.CommandProperty, "ScheduleCommand");
            nextDeliveryButton.SetBinding(Button.TextProperty, "NextDeliveryText");
            AutomationProperties.SetIsInAccessibleTree(nextDeliveryButton, false);
            scheduleRow.Children.Add(nextDeliveryButton);

            arrow = new SvgCachedImage
            {
                StyleId = "arrow",
                AutomationId = "schedule_disclosure",
                WidthRequest = 11,
                HeightRequest = 17,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 10, 0),
                Source = ImageFromResource("Drawable/btn_arrow_forward/svg"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            arrow.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPendingRxDelivery", converter: InvertedBoolConverter()));
            AutomationProperties.SetIsInAccessibleTree(arrow, false);
            scheduleRow.Children.Add(arrow);

            quantityScheduleLayout.Children.Add(scheduleRow);
            rootLayout.Children.Add(quantityScheduleLayout);

            // Last change date
            var lastChangeDateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("MyTheme.TextView.Small"),
                Margin = new Thickness(20, 10, 20, 5)
            };
            lastChangeDateLabel.SetBinding(Label.TextProperty, "LastChangeDateText");
            lastChangeDateLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLastChanceDateVisible");
            AutomationProperties.SetIsInAccessibleTree(lastChangeDateLabel, true);
            rootLayout.Children.Add(lastChangeDateLabel);

            Content = rootLayout;
        }

        private object GetResource(string key)
        {
            // The view's own Resources win; only keys absent there are read from the
            // application-wide dictionary.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private IValueConverter InvertedBoolConverter()
        {
            return (IValueConverter)GetResource("InvertedBoolConverter");
        }

        private static ImageSource ImageFromResource(string source)
        {
            var extension = new ImageFromResourceExtension { Source = source };
            // Runs the XAML markup extension by hand, so code-built images resolve their Source
            // the same way markup would.
            return (ImageSource)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
