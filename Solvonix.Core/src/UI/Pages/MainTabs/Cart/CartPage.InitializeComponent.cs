/*
 * Builds the cart page in code: a pull-to-refresh view around a scrolling grid of cart items,
 * shipment details and order summary, above a button row.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;
using Solvonix.Core.UI.Pages.MainTabs.Shop.Controls;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CartPage : BaseAppPage<CartPageViewModel>
    {
        /// <summary>
        /// BindingContext is bound to this page's own Model, so every later path-only binding
        /// resolves against that model.
        /// </summary>
        private void InitializeComponent()
        {
            CartContentPage = this;

            SetBinding(TabBadge.BadgeTextProperty, new Binding("BadgeCount"));
            SetValue(TabBadge.BadgeColorProperty, (Color)Application.Current.Resources["SolvonixYellow"]);
            SetValue(TabBadge.BadgeTextColorProperty, (Color)Application.Current.Resources["SolvonixBlack"]);
            SetBinding(BindingContextProperty, new Binding("Model", source: this));

            var titleView = new StackLayout
            {
                Padding = 0,
                AutomationId = "accountHeader",
                HorizontalOptions = Device.RuntimePlatform switch
                {
                    Device.Android => LayoutOptions.Start,
                    Device.iOS => LayoutOptions.Center,
                    _ => LayoutOptions.Fill,
                },
                VerticalOptions = LayoutOptions.Center
            };
            AutomationProperties.SetIsInAccessibleTree(titleView, true);
            titleView.SetBinding(AutomationProperties.NameProperty, new Binding("Title"));
            AutomationProperties.SetHelpText(titleView, AppResources.HeadingAccessibility);

            var titleLabel = new Label
            {
                TextColor = (Color)Application.Current.Resources["SolvonixWhite"],
                FontFamily = "CircularBold",
                FontAttributes = FontAttributes.Bold
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
            AutomationProperties.SetIsInAccessibleTree(titleLabel, false);
            if (Device.RuntimePlatform == Device.Android)
            {
                titleLabel.FontSize = 18;
            }
            titleView.Children.Add(titleLabel);
            NavigationPage.SetTitleView(this, titleView);

            var svgImageUrlConverter = (IValueConverter)Application.Current.Resources["StringToSvgImageUrlConverter"];

            var templatedContentView = new TemplatedContentView();

            var refreshView = new RefreshView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));

            var mainGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var scrollView = new ScrollView
            {
                Style = (Style)Application.Current.Resources["DefaultScrollViewStyle"]
            };

            var contentGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            contentGrid.Children.Add(new CartBannersContentView());

            var cartItemsHeaderLabel = new Label
            {
                Margin = new Thickness(15, -10, 0, 5),
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize16Style"],
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(cartItemsHeaderLabel, 1);
            cartItemsHeaderLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeadingAccessibility);
            cartItemsHeaderLabel.SetBinding(Label.TextProperty, new Binding("CartItemsHeader"));
            contentGrid.Children.Add(cartItemsHeaderLabel);

            var cartItemsLayout = new StackLayout
            {
                Spacing = 2
            };
            Grid.SetRow(cartItemsLayout, 2);
            cartItemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CartItems"));

            var emptyStateView = new EmptyStateView
            {
                Margin = new Thickness(0, 0, 0, 20)
            };
            emptyStateView.SetBinding(EmptyStateView.PrimaryImageSourceProperty, new Binding(".", converter: svgImageUrlConverter, source: "EmptyCartLogo"));
            emptyStateView.SetValue(EmptyStateView.TitleTextProperty, AppResources.YourCartIsEmptyText);
            emptyStateView.SetValue(EmptyStateView.PrimaryActionTextProperty, AppResources.ShopNowText);
            emptyStateView.SetBinding(EmptyStateView.PrimaryActionCommandProperty, new Binding("ShopNowCommand"));
            BindableLayout.SetEmptyView(cartItemsLayout, emptyStateView);

            var cartItemTemplateLoader = new CartItemTemplateLoader
            {
                parentValues = new object[] { null, cartItemsLayout, contentGrid, scrollView, mainGrid, refreshView, templatedContentView, this },
                root = this
            };
            var cartItemTemplate = new DataTemplate(cartItemTemplateLoader.LoadDataTemplate);
            cartItemTemplateLoader.parentValues[0] = cartItemTemplate;
            BindableLayout.SetItemTemplate(cartItemsLayout, cartItemTemplate);
            contentGrid.Children.Add(cartItemsLayout);

            var klarnaView = new KlarnaOsmTextDisplayView();
            Grid.SetRow(klarnaView, 3);
            klarnaView.SetBinding(IsVisibleProperty, new Binding("IsKlarnaVisible"));
            klarnaView.SetValue(KlarnaOsmTextDisplayView.KlarnaDisplayBackgroundColorProperty, (Color)Application.Current.Resources["SolvonixWhite"]);
            contentGrid.Children.Add(klarnaView);

            var bottomLayout = new StackLayout
            {
                Spacing = 0
            };
            Grid.SetRow(bottomLayout, 4);

            var addProductItemBackView = new AddProductItemBackContentView();
            addProductItemBackView.SetBinding(IsVisibleProperty, new Binding("HasAddProductItemBack"));
            bottomLayout.Children.Add(addProductItemBackView);

            var savedForLaterView = new OneRowMenuItemView
            {
                Margin = new Thickness(0, 0, 0, 10)
            };
            savedForLaterView.SetBinding(IsVisibleProperty, new Binding("IsSavedForLaterVisible"));
            savedForLaterView.SetBinding(OneRowMenuItemView.TitleTextProperty, new Binding("SavedForLaterLabel"));
            savedForLaterView.SetValue(OneRowMenuItemView.IsRightArrowVisibleProperty, true);
            savedForLaterView.SetValue(OneRowMenuItemView.BackgroundViewColorProperty, (Color)Application.Current.Resources["SolvonixWhite"]);
            savedForLaterView.SetValue(OneRowMenuItemView.TextStyleProperty, (Style)Application.Current.Resources["Body1Bold"]);
            savedForLaterView.SetBinding(OneRowMenuItemView.MenuItemTappedCommandProperty, new Binding("SavedForLaterCommand"));
            savedForLaterView.SetBinding(OneRowMenuItemView.AccessibilityTextProperty, new Binding("SavedForLaterAccessibilityLabel"));
            bottomLayout.Children.Add(savedForLaterView);

            var shipmentsGrid = new Grid
            {
                RowSpacing = 0,
                Margin = new Thickness(0, 0, 0, 20),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            shipmentsGrid.SetBinding(IsVisibleProperty, new Binding("HasShipments"));

            shipmentsGrid.Children.Add(new SolvonixLoveContentView());

            var vitalCareBanner = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 14,
                BackgroundColor = (Color)Application.Current.Resources["Color79"],
                Padding = new Thickness(12, 14, 20, 14),
                Margin = new Thickness(0, 20, 6, 0)
            };
            Grid.SetRow(vitalCareBanner, 1);
            vitalCareBanner.SetBinding(IsVisibleProperty, new Binding("VitalCareBannerModel", converter: (IValueConverter)Application.Current.Resources["IsNotNullOrEmptyConverter"]));

            var vitalCareIcon = new SvgCachedImage
            {
                WidthRequest = 28,
                HeightRequest = 40,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 4, 0, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(vitalCareIcon, false);
            vitalCareIcon.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: svgImageUrlConverter, source: "VitalCarePremierExclusiveIcon"));
            vitalCareBanner.Children.Add(vitalCareIcon);

            var vitalCareTextLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var vitalCareTitleLabel = new Label
            {
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize14Style"],
                TextColor = (Color)Application.Current.Resources["SolvonixNavy"],
                AutomationId = "vitalCareBannerTitle"
            };
            vitalCareTitleLabel.SetBinding(Label.TextProperty, new Binding("VitalCareBannerModel.Title"));
            vitalCareTitleLabel.SetBinding(SemanticEffect.DescriptionProperty, new Binding("VitalCareBannerModel.Title"));
            vitalCareTextLayout.Children.Add(vitalCareTitleLabel);

            var vitalCareSubtitleLabel = new Label
            {
                Style = (Style)Application.Current.Resources["LabelSize12Style"],
                TextColor = (Color)Application.Current.Resources["SolvonixNavy"],
                LineHeight = 1.2,
                AutomationId = "vitalCareBannerSubtitle"
            };
            vitalCareSubtitleLabel.SetBinding(Label.TextProperty, new Binding("VitalCareBannerModel.SubTitle"));
            vitalCareSubtitleLabel.SetBinding(SemanticEffect.DescriptionProperty, new Binding("VitalCareBannerModel.SubTitle"));
            vitalCareTextLayout.Children.Add(vitalCareSubtitleLabel);

            vitalCareBanner.Children.Add(vitalCareTextLayout);
            shipmentsGrid.Children.Add(vitalCareBanner);

            var promoView = new PromoContentView();
            promoView.SetBinding(PromoContentView.PromoCodeTextProperty, new Binding("PromoCodeText"));
            promoView.SetBinding(PromoContentView.ApplyPromoCodeCommandProperty, new Binding("ApplyPromoCodeCommand"));
            promoView.SetBinding(PromoContentView.PromoCodesProperty, new Binding("PromoCodes"));
            promoView.SetBinding(IsVisibleProperty, new Binding("HasShipments"));
            promoView.SetBinding(PromoContentView.RemovePromoCodeCommandProperty, new Binding("RemovePromoCodeCommand"));
            promoView.SetBinding(PromoContentView.IsPromoEntryVisibleProperty, new Binding("IsPromoEntryVisible"));
            Grid.SetRow(promoView, 2);
            shipmentsGrid.Children.Add(promoView);

            var rewardsLayout = new StackLayout
            {
                Margin = new Thickness(0, 20, 0, 0),
                Spacing = 0
            };
            rewardsLayout.SetBinding(IsVisibleProperty, new Binding("HasRewards"));
            Grid.SetRow(rewardsLayout, 3);

            var rewardsHeaderLayout = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };

            var rewardsCountLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize16Style"],
                Margin = new Thickness(10, 10, 0, 6)
            };
            rewardsCountLabel.SetBinding(Label.TextProperty, new Binding("RewardsCountText"));
            AutomationProperties.SetIsInAccessibleTree(rewardsCountLabel, true);
            rewardsCountLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeadingAccessibility);
            rewardsHeaderLayout.Children.Add(rewardsCountLabel);

            var seeAllLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Text = AppResources.SeeAllText,
                Style = (Style)Application.Current.Resources["LabelCircularBlueBoldSize14Style"],
                TextDecorations = TextDecorations.Underline,
                Margin = new Thickness(10, 10, 10, 6)
            };
            seeAllLabel.SetBinding(IsVisibleProperty, new Binding("HasMoreThan3Rewards"));
            AutomationProperties.SetIsInAccessibleTree(seeAllLabel, true);
            seeAllLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeadingAccessibility);

            var seeAllTapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            seeAllTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SeeAllRewardsCommand"));
            seeAllLabel.GestureRecognizers.Add(seeAllTapGesture);
            rewardsHeaderLayout.Children.Add(seeAllLabel);

            rewardsLayout.Children.Add(rewardsHeaderLayout);

            var rewardsView = new RewardsContentView();
            rewardsView.SetBinding(RewardsContentView.RewardsProperty, new Binding("Rewards"));
            rewardsView.SetBinding(RewardsContentView.UpdateRewardsCommandProperty, new Binding("UpdateRewardsCommand"));
            rewardsLayout.Children.Add(rewardsView);

            shipmentsGrid.Children.Add(rewardsLayout);

            var termsAndConditionsView = new TermsAndConditionsContentView();
            Grid.SetRow(termsAndConditionsView, 4);
            termsAndConditionsView.SetBinding(IsVisibleProperty, new Binding("IsTermsAndConditionsVisible"));
            shipmentsGrid.Children.Add(termsAndConditionsView);

            var orderSummaryLayout = new StackLayout
            {
                Margin = new Thickness(0, 20),
                Spacing = 0
            };
            Grid.SetRow(orderSummaryLayout, 5);

            var orderSummaryLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = AppResources.OrderSummaryText,
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize16Style"],
                Margin = new Thickness(10, 10, 0, 6)
            };
            AutomationProperties.SetIsInAccessibleTree(orderSummaryLabel, true);
            orderSummaryLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeadingAccessibility);
            orderSummaryLayout.Children.Add(orderSummaryLabel);

            var orderSummaryView = new DefaultOrderSummaryView();
            orderSummaryView.SetBinding(DefaultOrderSummaryView.OrderSubTotalProperty, new Binding("OrderSummaryInfo.OrderSubTotal"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsPromotionsVisibleProperty, new Binding("OrderSummaryInfo.IsPromotionsVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.PromotionsProperty, new Binding("OrderSummaryInfo.Promotions"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsVitalCarePromotionsVisibleProperty, new Binding("OrderSummaryInfo.IsVitalCarePromotionsVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.VitalCarePromotionsDescriptionProperty, new Binding("OrderSummaryInfo.VitalCarePromotionsDescription"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.VitalCarePromotionsProperty, new Binding("OrderSummaryInfo.VitalCarePromotions"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsRewardsVisibleProperty, new Binding("OrderSummaryInfo.IsRewardsVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.PalsRewardsProperty, new Binding("OrderSummaryInfo.PalsRewards"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsShippingVisibleProperty, new Binding("OrderSummaryInfo.IsShippingVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsEstimatedShippingProperty, new Binding("OrderSummaryInfo.IsEstimatedShipping"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.ShippingProperty, new Binding("OrderSummaryInfo.Shipping"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.TaxProperty, new Binding("OrderSummaryInfo.Tax"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsSurchargesVisibleProperty, new Binding("OrderSummaryInfo.IsSurchargesVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.SurchargesProperty, new Binding("OrderSummaryInfo.Surcharges"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsTipVisibleProperty, new Binding("OrderSummaryInfo.IsTipVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsTaxesVisibleProperty, new Binding("OrderSummaryInfo.IsTaxesVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsOrderTotalBeforeTaxesProperty, new Binding("OrderSummaryInfo.IsOrderTotalBeforeTaxes"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.TipAmountProperty, new Binding("OrderSummaryInfo.TipAmount"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsDonationVisibleProperty, new Binding("OrderSummaryInfo.IsDonationVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.DonationProperty, new Binding("OrderSummaryInfo.Donation"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.OrderTotalProperty, new Binding("OrderSummaryInfo.OrderTotal"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.IsPromotionsListVisibleProperty, new Binding("OrderSummaryInfo.IsPromotionsListVisible"));
            orderSummaryView.SetBinding(DefaultOrderSummaryView.PromotionsListProperty, new Binding("OrderSummaryInfo.PromotionCodes"));
            orderSummaryView.SetBinding(SemanticEffect.DescriptionProperty, new Binding("OrderSummaryInfo.OrderSummaryAccessibilityText"));
            orderSummaryLayout.Children.Add(orderSummaryView);

            shipmentsGrid.Children.Add(orderSummaryLayout);
            bottomLayout.Children.Add(shipmentsGrid);
            contentGrid.Children.Add(bottomLayout);

            scrollView.Content = contentGrid;
            mainGrid.Children.Add(scrollView);

            var cartButtonsView = new CartButtonsContentView
            {
                HeightRequest = 90
            };
            Grid.SetRow(cartButtonsView, 1);
            cartButtonsView.SetBinding(IsVisibleProperty, new Binding("HasShipments"));
            mainGrid.Children.Add(cartButtonsView);

            refreshView.Content = mainGrid;
            templatedContentView.Content = refreshView;
            Content = templatedContentView;
        }
    }
}
