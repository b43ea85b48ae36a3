/*
 * Builds a product listing screen in code and drives its loading from page events. Controls bind
 * to the page model, which is also the binding context. Appearing shows the list, binds the layout
 * and then loads offers. Scrolling can start a background price-match check or load the next items
 * from either the store-pickup source or the general product source.
 */
using System;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListPage : BaseAppPage<ProductListPageViewModel>
    {
        /// <summary>
        /// Vertical scroll offset beyond which scrolling starts a price-match check.
        /// </summary>
        private const double MinRowThreshholdOffset = 1200;
        /// <summary>
        /// Flag that stops the scroll handler from running again while a run is still in progress.
        /// </summary>
        private bool _isCheckingForPriceMatch;
        /// <summary>
        /// Offset at the last price-match trigger, so the same offset never triggers twice.
        /// </summary>
        private double _lastScrollOffsetValue;

        private ProductListPage ProductListContentPage;
        private Xamarin.CommunityToolkit.UI.Views.SemanticOrderView SemanticOrderContainer;
        private SvgCachedImage FilterToggleCheckbox;
        private Label LblStore;
        private SvgCachedImage SameDayDeliveryCheckbox;
        private CollectionView CollectionView;

        public ProductListPage()
        {
            InitializeComponent();
            BindingContext = Model;
        }

        protected override void OnDisappearing()
        {
            Model?.FreezeThananceView();
            base.OnDisappearing();
        }

        protected async override void OnAppearing()
        {
            await CollectionView.FadeTo(1, 0);
            await Model.BindDynamicLayout();

            base.OnAppearing();

            Model.LoadOfferItems();
        }

        public void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            if (_isCheckingForPriceMatch) return;
            _isCheckingForPriceMatch = true;

            // Example: an offset of 1500 triggers once, and a later event at exactly 1500 is
            // skipped.
            if (e.VerticalOffset > MinRowThreshholdOffset && _lastScrollOffsetValue != e.VerticalOffset)
            {
                _lastScrollOffsetValue = e.VerticalOffset;
                // Not awaited, so the scroll handler returns right away.
                Task.Run(async () => await Model.CheckForPriceMatch()).SafeFireAndForget();
            }

            // Example: with a scrollable height of 5000, an offset of 4850 is 150 from the end, so
            // more items load.
            if (Math.Abs(e.VerticalOffset - e.ScrollableHeight) < 200)
            {
                if (Model.IsInStoreOnlyToggled && Model.CanLoadMore)
                {
                    Model.LoadStorePickupItems();
                }
                else if (!Model.IsInStoreOnlyToggled && Model.CanLoadMore)
                {
                    Model.LoadMoreProducts();
                }
            }

            _isCheckingForPriceMatch = false;
        }

        private static object GetResource(string key)
        {
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Row 0 holds two alternative rows, shown by IsSameDayToggleVisible and its inverse. The
        /// list can also page through LoadMoreCommand once 10 items remain.
        /// </summary>
        private void InitializeComponent()
        {
            ProductListContentPage = this;
            SetBinding(BindingContextProperty, new Binding("Model", source: this));

            var bannerSponsoredTemplate = new DataTemplate(LoadBannerSponsoredTemplate);
            Resources.Add("BannerSponsoredTemplate", bannerSponsoredTemplate);
            var bannerTemplate = new DataTemplate(LoadBannerTemplate);
            Resources.Add("BannerTemplate", bannerTemplate);
            var navigatingImageTemplate = new DataTemplate(LoadNavigatingImageTemplate);
            Resources.Add("NavigatingImageTemplate", navigatingImageTemplate);
            var productListTemplate = new DataTemplate(LoadProductListTemplate);
            Resources.Add("ProductListTemplate", productListTemplate);

            var templateSelector = new ProductListingPageDataTemplateSelector
            {
                BannerImageTemplate = bannerTemplate,
                NavigatingImageTemplate = navigatingImageTemplate,
                SponsoredBannerImageTemplate = bannerSponsoredTemplate,
                ProductTemplate = productListTemplate
            };
            Resources.Add("ProductListingPageDataTemplateSelector", templateSelector);

            var titleView = new NavigationTitleView
            {
                PrimaryToolBarIconSource = "SearchProductIcon",
                PrimaryToolBarIconAccessibilityText = "Search Product Button",
                PrimaryToolBarIconAccessibilityHelpText = AppResources.DoubleTapToActivate
            };
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            titleView.SetBinding(NavigationTitleView.PrimaryToolbarIconCommandProperty, "SearchCommand");
            NavigationPage.SetTitleView(this, titleView);

            var mainGrid = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Store pickup and same day delivery toggles
            SemanticOrderContainer = new Xamarin.CommunityToolkit.UI.Views.SemanticOrderView();
            SemanticOrderContainer.SetBinding(IsVisibleProperty, "IsSameDayToggleVisible");

            var togglesLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            AutomationProperties.SetIsInAccessibleTree(togglesLayout, false);

            var storePickupLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10)
            };
            AutomationProperties.SetIsInAccessibleTree(storePickupLayout, false);

            FilterToggleCheckbox = new SvgCachedImage
            {
                AutomationId = "actionFilterToggleCheckbox",
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 21,
                WidthRequest = 21,
                Aspect = Aspect.AspectFit
            };
            AutomationProperties.SetIsInAccessibleTree(FilterToggleCheckbox, true);
            FilterToggleCheckbox.SetBinding(CachedImage.SourceProperty, "IsInStoreOnlyCheckboxImage");
            FilterToggleCheckbox.SetBinding(SemanticEffect.DescriptionProperty, "StoreSelectedAccessibilityLabel");
            FilterToggleCheckbox.SetValue(SemanticEffect.HintProperty, ", Double Tap to toggle ");
            var filterToggleTap = new TapGestureRecognizer();
            filterToggleTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleStorePickupCommand");
            FilterToggleCheckbox.GestureRecognizers.Add(filterToggleTap);
            storePickupLayout.Children.Add(FilterToggleCheckbox);

            var storeTextLayout = new StackLayout
            {
                Margin = new Thickness(8, 0, 0, 0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            AutomationProperties.SetIsInAccessibleTree(storeTextLayout, false);

            var storePickupLabel = new Label
            {
                Text = "Free Store Pick Up:",
                AutomationId = "storePickupText",
                Style = (Style)GetResource("LabelSize15Style"),
                MaxLines = 1,
                TextColor = (Color)GetResource("SolvonixCharcoal")
            };
            AutomationProperties.SetIsInAccessibleTree(storePickupLabel, false);
            storeTextLayout.Children.Add(storePickupLabel);

            LblStore = new Label
            {
                TextDecorations = TextDecorations.Underline,
                AutomationId = "findStoreButton",
                Style = (Style)GetResource("LabelCircularBoldSize14Style"),
                TextColor = (Color)GetResource("SolvonixNavy")
            };
            LblStore.SetBinding(Label.TextProperty, "StoreBtnText");
            AutomationProperties.SetIsInAccessibleTree(LblStore, true);
            LblStore.SetBinding(SemanticEffect.DescriptionProperty, "StoreLinkAccessibilityLabel");
            var findStoreTap = new TapGestureRecognizer();
            findStoreTap.SetBinding(TapGestureRecognizer.CommandProperty, "FindStoreCommand");
            LblStore.GestureRecognizers.Add(findStoreTap);
            storeTextLayout.Children.Add(LblStore);

            storePickupLayout.Children.Add(storeTextLayout);
            togglesLayout.Children.Add(storePickupLayout);

            var separator = new BoxView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1,
                Margin = new Thickness(0, 5, 0, 5),
                Color = (Color)GetResource("Chalk")
            };
            AutomationProperties.SetIsInAccessibleTree(separator, false);
            togglesLayout.Children.Add(separator);

            var sameDayLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
                Spacing = 0,
                Margin = new Thickness(10)
            };
            AutomationProperties.SetIsInAccessibleTree(sameDayLayout, false);

            SameDayDeliveryCheckbox = new SvgCachedImage
            {
                AutomationId = "sameDayDeliveryCheck",
                Margin = new Thickness(8, 0, 4, 0),
                HeightRequest = 21,
                WidthRequest = 21
            };
            SameDayDeliveryCheckbox.SetBinding(CachedImage.SourceProperty, "SameDayDeliveryCheckboxImage");
            AutomationProperties.SetIsInAccessibleTree(SameDayDeliveryCheckbox, true);
            SameDayDeliveryCheckbox.SetBinding(SemanticEffect.DescriptionProperty, "SameDayDeliverySelectedAccessibilityLabel");
            SameDayDeliveryCheckbox.SetValue(SemanticEffect.HintProperty, ", Double Tap to toggle ");
            var sameDayTap = new TapGestureRecognizer();
            sameDayTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleIsSameDayDeliveryCommand");
            SameDayDeliveryCheckbox.GestureRecognizers.Add(sameDayTap);
            sameDayLayout.Children.Add(SameDayDeliveryCheckbox);

            var sameDayLabel = new Label
            {
                Text = "Same Day Delivery",
                AutomationId = "sameDayDeliveryText",
                MaxLines = 2,
                Margin = new Thickness(0, 0, 10, 0),
                Style = (Style)GetResource("LabelCircularBoldSize14Style"),
                TextColor = (Color)GetResource("SolvonixNavy")
            };
            AutomationProperties.SetIsInAccessibleTree(sameDayLabel, false);
            sameDayLayout.Children.Add(sameDayLabel);

            togglesLayout.Children.Add(sameDayLayout);
            SemanticOrderContainer.Content = togglesLayout;
            mainGrid.Children.Add(SemanticOrderContainer);

            // Store pickup row shown when same day delivery is not available
            var storePickupOnlyLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 8, 0, 8),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(storePickupOnlyLayout, 0);
            storePickupOnlyLayout.SetBinding(IsVisibleProperty,
                new Binding("IsSameDayToggleVisible", converter: (IValueConverter)GetResource("InvertedBoolConverter")));

            var freeStorePickupLabel = new Label
            {
                Text = AppResources.FreeStorePickupText,
                VerticalTextAlignment = TextAlignment.Center,
                AutomationId = "storePickupText",
                Style = (Style)GetResource("LabelSize16Style"),
                TextColor = (Color)GetResource("SolvonixCharcoal")
            };
            AutomationProperties.SetIsInAccessibleTree(freeStorePickupLabel, false);
            storePickupOnlyLayout.Children.Add(freeStorePickupLabel);

            var findStoreLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                AutomationId = "findStoreButton",
                TextDecorations = TextDecorations.Underline,
                Style = (Style)GetResource("LabelCircularBoldSize14Style"),
                TextColor = (Color)GetResource("SolvonixNavy")
            };
            findStoreLabel.SetBinding(Label.TextProperty, "StoreBtnText");
            findStoreLabel.SetBinding(SemanticEffect.DescriptionProperty, "StoreLinkAccessibilityLabel");
            AutomationProperties.SetIsInAccessibleTree(findStoreLabel, true);
            var findStoreLabelTap = new TapGestureRecognizer();
            findStoreLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, "FindStoreCommand");
            findStoreLabel.GestureRecognizers.Add(findStoreLabelTap);
            storePickupOnlyLayout.Children.Add(findStoreLabel);

            var storePickupCheckbox = new SvgCachedImage
            {
                AutomationId = "actionFilterToggleCheckbox",
                Margin = new Thickness(8, 0, 10, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 21,
                WidthRequest = 21
            };
            storePickupCheckbox.SetBinding(CachedImage.SourceProperty, "IsInStoreOnlyCheckboxImage");
            var storePickupCheckboxTap = new TapGestureRecognizer();
            storePickupCheckboxTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleStorePickupCommand");
            storePickupCheckbox.GestureRecognizers.Add(storePickupCheckboxTap);
            storePickupOnlyLayout.Children.Add(storePickupCheckbox);

            mainGrid.Children.Add(storePickupOnlyLayout);

            // Result count, filter and sort bar
            var sortBarLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10),
                Spacing = 0,
                BackgroundColor = (Color)GetResource("Chalk"),
                HeightRequest = 35
            };
            Grid.SetRow(sortBarLayout, 1);
            AutomationProperties.SetIsInAccessibleTree(sortBarLayout, false);

            var resultLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            resultLayout.SetBinding(SemanticEffect.DescriptionProperty, "SortAccessibilityLabel");
            AutomationProperties.SetIsInAccessibleTree(resultLayout, true);

            var resultCountLabel = new Label
            {
                TextColor = (Color)GetResource("SolvonixCharcoal"),
                Style = (Style)GetResource("LabelSize14Style")
            };
            resultCountLabel.SetBinding(Label.TextProperty, "ResultCount");
            AutomationProperties.SetIsInAccessibleTree(resultCountLabel, false);
            resultLayout.Children.Add(resultCountLabel);

            var sortTextLabel = new Label
            {
                TextColor = (Color)GetResource("SolvonixCharcoal"),
                Style = (Style)GetResource("LabelSize14Style")
            };
            sortTextLabel.SetBinding(Label.TextProperty, "SortText");
            AutomationProperties.SetIsInAccessibleTree(sortTextLabel, false);
            resultLayout.Children.Add(sortTextLabel);

            sortBarLayout.Children.Add(resultLayout);

            var buttonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(buttonsLayout, false);

            var filterFrame = new CustomFrame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                WidthRequest = 100,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                CornerRadius = 18f,
                BackgroundColor = (Color)GetResource("SolvonixNavy"),
                AutomationId = "filterButtonFrame"
            };
            AutomationProperties.SetIsInAccessibleTree(filterFrame, true);
            filterFrame.SetBinding(SemanticEffect.DescriptionProperty, "FilterAccessibilityLabel");
            filterFrame.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            var filterTap = new TapGestureRecognizer();
            filterTap.SetBinding(TapGestureRecognizer.CommandProperty, "FilterCommand");
            filterFrame.GestureRecognizers.Add(filterTap);

            var filterLabel = new Label
            {
                AutomationId = "filterLabel",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("LabelCircularBoldSize15Style"),
                TextColor = (Color)GetResource("SolvonixWhite")
            };
            filterLabel.SetBinding(Label.TextProperty, "FilterTitle");
            AutomationProperties.SetIsInAccessibleTree(filterLabel, false);
            filterFrame.Content = filterLabel;
            buttonsLayout.Children.Add(filterFrame);

            var sortFrame = new CustomFrame
            {
                HasShadow = false,
                CornerRadius = 15f,
                WidthRequest = 80,
                HeightRequest = 22,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                BorderColor = Color.Gray,
                Padding = new Thickness(5),
                BackgroundColor = Color.Transparent
            };
            sortFrame.SetValue(SemanticEffect.DescriptionProperty, "Change product sorting.");
            AutomationProperties.SetIsInAccessibleTree(sortFrame, true);
            sortFrame.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            var sortTap = new TapGestureRecognizer();
            sortTap.SetBinding(TapGestureRecognizer.CommandProperty, "SortByCommand");
            sortFrame.GestureRecognizers.Add(sortTap);

            var sortLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(sortLayout, false);

            var sortByLabel = new Label
            {
                Text = "Sort By",
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Color)GetResource("SolvonixDarkGray"),
                Style = (Style)GetResource("LabelCircularBoldSize14Style")
            };
            AutomationProperties.SetIsInAccessibleTree(sortByLabel, false);
            sortLayout.Children.Add(sortByLabel);

            var sortArrowImage = new SvgCachedImage
            {
                WidthRequest = 10
            };
            AutomationProperties.SetIsInAccessibleTree(sortArrowImage, false);
            sortArrowImage.SetBinding(CachedImage.SourceProperty,
                new Binding(".", converter: (IValueConverter)GetResource("StringToSvgImageUrlConverter"), source: "UpDownArrow"));
            sortLayout.Children.Add(sortArrowImage);

            sortFrame.Content = sortLayout;
            buttonsLayout.Children.Add(sortFrame);
            sortBarLayout.Children.Add(buttonsLayout);
            mainGrid.Children.Add(sortBarLayout);

            // Product list
            var productsView = new CollectionView
            {
                SelectionMode = SelectionMode.None,
                ItemTemplate = templateSelector,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                RemainingItemsThreshold = 10
            };
            Grid.SetRow(productsView, 2);
            productsView.SetBinding(ItemsView.ItemsSourceProperty, "Models");
            productsView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "LoadMoreCommand");
            productsView.Scrolled += CollectionView_Scrolled;
            CollectionView = productsView;
            mainGrid.Children.Add(productsView);

            Content = new TemplatedContentView
            {
                Content = mainGrid
            };
        }
    }
}
