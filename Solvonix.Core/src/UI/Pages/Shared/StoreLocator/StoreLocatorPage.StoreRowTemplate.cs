/*
 * Builds the view template for one row of a store list: a white card whose outer grid holds a
 * store logo and a "my store" badge on top, with an inner grid below for name, address lines,
 * hours, a curbside pickup notice, the availability and distance labels, a right arrow and a thin
 * divider. Only the outer grid stays in the accessibility tree, and every child is removed from
 * it, so a screen reader announces the whole row as one item. Most bindings use paths named after
 * StoreDisplayModel members, three use string paths, and the icons bind to fixed strings through
 * StringToSvgImageUrlConverter.
 */
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorPage : BaseAppPage<StoreLocatorPageViewModel>
    {
        /// <summary>
        /// The factory delegate runs each time the template creates content, so every realized row
        /// gets its own new view tree and no view instance is shared between rows.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // Outer columns split 2:1 by star sizing; for example, with 300 units of width,
                // the 10 + 10 horizontal padding leaves 280, giving about 186.7 and 93.3. Row 0
                // holds the logo and badge, and row 1 holds the inner grid.
                Grid grid = new Grid
                {
                    Padding = new Thickness(10, 10, 10, 2),
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                // The grid is the single accessible element for the row. It reads a per-item
                // description bound to AccessibilityFormsText, plus a constant hint that marks the
                // row as a link action.
                AutomationProperties.SetIsInAccessibleTree(grid, true);
                grid.SetBinding(Xamarin.CommunityToolkit.Effects.SemanticEffect.DescriptionProperty,
                    new Binding(nameof(StoreDisplayModel.AccessibilityFormsText)));
                grid.SetValue(Xamarin.CommunityToolkit.Effects.SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);

                // No row or column is set, so the logo defaults to row 0, column 0. Its height
                // follows LogoHeight, and AspectFit scales the width to match.
                FFImageLoading.Svg.Forms.SvgCachedImage svgImage = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.Start,
                };
                AutomationProperties.SetIsInAccessibleTree(svgImage, false);
                svgImage.SetBinding(FFImageLoading.Forms.CachedImage.HeightRequestProperty, new Binding(nameof(StoreDisplayModel.LogoHeight)));
                svgImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding(nameof(StoreDisplayModel.StoreLogo)));
                svgImage.VerticalOptions = LayoutOptions.Start;

                // The badge goes in column 1, and EndAndExpand pushes it to the right edge.
                StackLayout myStoreLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                Grid.SetColumn(myStoreLayout, 1);
                AutomationProperties.SetIsInAccessibleTree(myStoreLayout, false);
                // IsMyStore is a string path rather than nameof, so renaming that property is not
                // caught at compile time and simply leaves the badge hidden.
                myStoreLayout.SetBinding(Xamarin.Forms.View.IsVisibleProperty, new Binding("IsMyStore"));

                var starIcon = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    AutomationId = "pals_address_star_icon",
                    BackgroundColor = Color.White,
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30
                };
                // With path "." and the fixed string source "StarsRatingFilled", the converter
                // receives that string instead of the row item, so every row shows the same star.
                starIcon.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty,
                    new Binding(".", converter: (IValueConverter)new Solvonix.Core.UI.Effects.StringToSvgImageUrlConverter(), source: "StarsRatingFilled"));
                myStoreLayout.Children.Add(starIcon);

                // Colors and styles are looked up from the application resource dictionary by key
                // when each row is built. A missing key throws at that moment rather than at
                // startup.
                var myStoreLabel = new Label
                {
                    AutomationId = "pals_address_text",
                    Text = AppResources.MyStore,
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["SolvonixNavy"],
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(myStoreLabel, false);
                myStoreLayout.Children.Add(myStoreLabel);

                grid.Children.Add(svgImage);

                grid.Children.Add(myStoreLayout);

                // The inner grid has two star columns plus a fixed 20-unit column for the arrow.
                // Its six auto rows hold, in order, the name, street, city/state/zip, hours,
                // curbside notice and divider, with zero row spacing between them.
                var innerGrid = new Grid
                {
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = 20 }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 0,
                };
                // The inner grid sits in outer row 1 and spans both columns, so it uses the full
                // card width beneath the logo.
                Grid.SetRow(innerGrid, 1);
                Grid.SetColumnSpan(innerGrid, 2);
                AutomationProperties.SetIsInAccessibleTree(innerGrid, false);

                // The text labels default to column 0. They share star space only with column 1,
                // where the availability and distance labels sit.
                var shopToolKitName = new Label
                {
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["BaseLabelCircularRegularStyle"]

                };
                Grid.SetRow(shopToolKitName, 0);
                AutomationProperties.SetIsInAccessibleTree(shopToolKitName, false);
                shopToolKitName.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.StoreName));
                innerGrid.Children.Add(shopToolKitName);

                var shopToolKitAddressFirst = new Label
                {
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["BaseLabelCircularRegularStyle"]
                };
                Grid.SetRow(shopToolKitAddressFirst, 1);
                AutomationProperties.SetIsInAccessibleTree(shopToolKitAddressFirst, false);
                shopToolKitAddressFirst.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.DisplayAddress));
                innerGrid.Children.Add(shopToolKitAddressFirst);

                var shopToolKitAddressSecond = new Label
                {
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["BaseLabelCircularRegularStyle"]
                };
                Grid.SetRow(shopToolKitAddressSecond, 2);
                AutomationProperties.SetIsInAccessibleTree(shopToolKitAddressSecond, false);
                shopToolKitAddressSecond.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.CityStateZip));
                innerGrid.Children.Add(shopToolKitAddressSecond);

                // The 10-unit top margin separates the hours from the address lines when they are
                // shown. Visibility comes from the string path "ShowStoreHours".
                var hoursLayout = new Label
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["BaseLabelCircularRegularStyle"]
                };
                Grid.SetRow(hoursLayout, 3);
                AutomationProperties.SetIsInAccessibleTree(hoursLayout, false);

                hoursLayout.SetBinding(Xamarin.Forms.View.IsVisibleProperty, new Binding("ShowStoreHours"));
                hoursLayout.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.StoreHrsDescription));
                innerGrid.Children.Add(hoursLayout);

                // The curbside notice spans all three columns so its text is not squeezed into
                // column 0. The row appears only when IsCurbsideDeliveryAvailable is true.
                var curbsidePickupLayout = new StackLayout
                {
                    Padding = new Thickness(0, 15, 0, 8),
                    Orientation = StackOrientation.Horizontal
                };
                Grid.SetRow(curbsidePickupLayout, 4);
                Grid.SetColumnSpan(curbsidePickupLayout, 3);
                AutomationProperties.SetIsInAccessibleTree(curbsidePickupLayout, false);
                curbsidePickupLayout.SetBinding(Xamarin.Forms.View.IsVisibleProperty, nameof(StoreDisplayModel.IsCurbsideDeliveryAvailable));

                var storeCurbsideStatusImage = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    BackgroundColor = Color.AliceBlue,
                    HorizontalOptions = LayoutOptions.Start,
                };
                // This uses the same fixed-source converter pattern as the star, so the car icon
                // does not depend on the item.
                var pickupImage = new Binding(".", converter: (IValueConverter)new Solvonix.Core.UI.Effects.StringToSvgImageUrlConverter(), source: "CurbsideCar");
                storeCurbsideStatusImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, pickupImage);
                storeCurbsideStatusImage.VerticalOptions = LayoutOptions.CenterAndExpand;
                storeCurbsideStatusImage.WidthRequest = 17;
                curbsidePickupLayout.Children.Add(storeCurbsideStatusImage);

                var storeCurbsideStatusLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["LabelSize13Style"],
                    Text = AppResources.CurbsidePickupEligible,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                AutomationProperties.SetIsInAccessibleTree(storeCurbsideStatusLabel, false);
                curbsidePickupLayout.Children.Add(storeCurbsideStatusLabel);

                innerGrid.Children.Add(curbsidePickupLayout);

                // The stack spans all six rows in column 1 and centres itself vertically. The -35
                // top margin extends its layout area 35 units upward, so the centre lands about
                // 17.5 units higher than it would without the margin.
                var labelStackLayout = new StackLayout
                {
                    Margin = new Thickness(0, -35, 0, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRowSpan(labelStackLayout, 6);
                Grid.SetColumn(labelStackLayout, 1);
                AutomationProperties.SetIsInAccessibleTree(labelStackLayout, false);

                var storeAvailabilityLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["LabelCircularBoldSize14Style"]
                };
                AutomationProperties.SetIsInAccessibleTree(storeAvailabilityLabel, false);
                // Availability text is shown only when IsBopusSearch is true. Its text and color
                // both come from the item, so each row's status can carry its own color.
                storeAvailabilityLabel.SetBinding(Xamarin.Forms.View.IsVisibleProperty, new Binding("IsBopusSearch"));
                storeAvailabilityLabel.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.BopusInventoryStatus));
                storeAvailabilityLabel.SetBinding(Label.TextColorProperty, nameof(StoreDisplayModel.BopusStatusLabelColor));
                labelStackLayout.Children.Add(storeAvailabilityLabel);

                // Distance has no visibility binding, so it shows on every row. Its color is a
                // fixed resource rather than a binding.
                var storeDistanceLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["LabelCircularBoldSize14Style"],
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["SolvonixCharcoal"]
                };
                AutomationProperties.SetIsInAccessibleTree(storeDistanceLabel, false);
                storeDistanceLabel.SetBinding(Label.TextProperty, nameof(StoreDisplayModel.DistanceInMiles));
                labelStackLayout.Children.Add(storeDistanceLabel);

                innerGrid.Children.Add(labelStackLayout);

                // The arrow also spans all six rows and uses the same -35 top offset, which keeps
                // it vertically aligned with the availability and distance stack in the next
                // column.
                var arrowIcon = new FFImageLoading.Svg.Forms.SvgCachedImage
                {
                    Margin = new Thickness(10, -35, 0, 0)
                };
                Grid.SetRowSpan(arrowIcon, 6);
                Grid.SetColumn(arrowIcon, 2);
                AutomationProperties.SetIsInAccessibleTree(arrowIcon, false);
                var arrowImage = new Binding(".", converter: (IValueConverter)new Solvonix.Core.UI.Effects.StringToSvgImageUrlConverter(), source: "RightArrowIcon");
                arrowIcon.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, arrowImage);
                arrowIcon.VerticalOptions = LayoutOptions.Center;
                arrowIcon.HeightRequest = 18;
                arrowIcon.WidthRequest = 18;
                innerGrid.Children.Add(arrowIcon);

                // The divider is a 1-unit line in the last row. Its -10 left and right margins
                // cancel the outer grid's 10-unit horizontal padding, so the line reaches both
                // card edges, and the 30-unit top margin leaves a gap below the content.
                var bopusSearchBackground = new BoxView
                {
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["Chalk"],
                    HeightRequest = 1,
                    Margin = new Thickness(-10, 30, -10, 0)
                };
                Grid.SetRow(bopusSearchBackground, 5);
                Grid.SetColumnSpan(bopusSearchBackground, 3);
                AutomationProperties.SetIsInAccessibleTree(bopusSearchBackground, false);


                innerGrid.Children.Add(bopusSearchBackground);
                // The inner grid is added to the outer grid only after all its own children are
                // attached.
                grid.Children.Add(innerGrid);

                // The outer grid is the template's root. When the list applies an item as its
                // binding context, every binding inside the grid resolves against that item.
                return grid;
            });
        }
    }
}
