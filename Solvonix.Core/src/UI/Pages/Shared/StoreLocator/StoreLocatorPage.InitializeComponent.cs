/*
 * Builds the store locator page in code: a map/list tab switch and a search-and-filter row sit
 * above a map and a store list, which share the last grid row and are toggled by IsMapTabSelected.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Controls.Map;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorPage : BaseAppPage<StoreLocatorPageViewModel>
    {
        /// <summary>
        /// The page binds its BindingContext to its own Model property, so every path-only binding
        /// below resolves against that view model.
        /// </summary>
        private void InitializeComponent()
        {
            StoreLocatorContentPage = this;
            SetBinding(Page.BindingContextProperty, new Binding { Source = this, Path = "Model" });
            NavigationTitleView navTitleView = new NavigationTitleView { ShowLogo = false };
            navTitleView.SetBinding(NavigationTitleView.TitleTextProperty, new Binding { Path = "Title" });
            SetValue(NavigationPage.TitleViewProperty, navTitleView);
            Grid mainGrid = new Grid()
            {
                BackgroundColor = Color.Transparent,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Star } }
            };
            AutomationProperties.SetIsInAccessibleTree(mainGrid, false);
            mainGrid.Effects.Add(new SafeAreaInsetEffect());
            Frame bottomButtonsFrame = new CustomFrame()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                HeightRequest = 35,
                Padding = new Thickness(0),
                BorderColor = (Color)Application.Current.Resources["SolvonixNavy"],
                CornerRadius = 4,
                Margin = 16
            };
            Grid bottomButtonsGrid = new Grid()
            {
                ColumnSpacing = 0,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = GridLength.Star},
                    new ColumnDefinition{Width = GridLength.Star}
                }
            };
            Frame mapButtonFrame = new CustomFrame()
            {
                HeightRequest = 35,
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                CornerRadius = 4,
                Margin = new Thickness(1),
                Padding = new Thickness(0)
            };
            mapButtonFrame.Triggers.Add(new DataTrigger(typeof(CustomFrame))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "True",
                Setters = { new Setter
                            {
                                Property = Frame.BackgroundColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixNavy"]
                            } },
            });
            mapButtonFrame.Triggers.Add(new DataTrigger(typeof(CustomFrame))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = Frame.BackgroundColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"],
                    },
                }
            });
            TapGestureRecognizer mapTabTapGesture = new TapGestureRecognizer();
            mapTabTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(StoreLocatorPageViewModel.MapTabSelectedCommand));
            mapButtonFrame.GestureRecognizers.Add(mapTabTapGesture);
            Label mapTabLabel = new Label
            {
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize14Style"],
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = AppResources.Map
            };
            mapTabLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "True",
                Setters = { new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixWhite"]
                            } },
            });
            mapTabLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixNavy"],
                    },
                }
            });
            mapButtonFrame.Content = mapTabLabel;
            bottomButtonsGrid.Children.Add(mapButtonFrame);
            Frame listButtonFrame = new CustomFrame()
            {
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                CornerRadius = 4,
                Margin = new Thickness(1),
                Padding = new Thickness(0)
            };
            listButtonFrame.Triggers.Add(new DataTrigger(typeof(CustomFrame))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "True",
                Setters = { new Setter
                            {
                                Property = Frame.BackgroundColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixWhite"]
                            } },
            });
            listButtonFrame.Triggers.Add(new DataTrigger(typeof(CustomFrame))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = Frame.BackgroundColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixNavy"],
                    },
                }
            });
            TapGestureRecognizer listTabTapGesture = new TapGestureRecognizer();
            listTabTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(StoreLocatorPageViewModel.ListTabSelectedCommand));
            listButtonFrame.GestureRecognizers.Add(listTabTapGesture);
            Label listTabLabel = new Label
            {
                Style = (Style)Application.Current.Resources["LabelCircularBoldSize14Style"],
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = AppResources.List
            };
            listTabLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "True",
                Setters = { new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixNavy"]
                            } },
            });
            listTabLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding { Path = nameof(StoreLocatorPageViewModel.IsMapTabSelected) },
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = (Color)Application.Current.Resources["SolvonixWhite"],
                    },
                }
            });
            listButtonFrame.Content = listTabLabel;
            bottomButtonsGrid.Children.Add(listButtonFrame, 1, 0);
            bottomButtonsFrame.Content = bottomButtonsGrid;
            mainGrid.Children.Add(bottomButtonsFrame);
            StackLayout searchAndFilterLayout = new StackLayout()
            {
                Margin = new Thickness(13, 0, 13, 15),
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(searchAndFilterLayout, 1);
            AutomationProperties.SetIsInAccessibleTree(searchAndFilterLayout, false);
            SearchContainerView searchContainerView = new SearchContainerView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            searchContainerView.SetBinding(SearchContainerView.SearchFieldAccessibilityTextProperty, nameof(StoreLocatorPageViewModel.SearchFieldAccessibilityText));
            searchContainerView.SetBinding(SearchContainerView.PlaceHolderTextProperty, nameof(StoreLocatorPageViewModel.PlaceHolderText));
            searchContainerView.SetBinding(SearchContainerView.SearchTextProperty, nameof(StoreLocatorPageViewModel.SearchText), BindingMode.TwoWay);
            searchContainerView.SetBinding(SearchContainerView.SearchCommandProperty, nameof(StoreLocatorPageViewModel.FindStoresCommand));
            searchAndFilterLayout.Children.Add(searchContainerView);
            Button filterButton = new Button()
            {
                HeightRequest = 36,
                CornerRadius = 18,
                FontSize = 14,
                Padding = new Thickness(0, 0, 0, 2),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)Application.Current.Resources["PrimaryBlueButtonStyle"],
                Text = AppResources.Filters,
            };
            AutomationProperties.SetIsInAccessibleTree(filterButton, true);
            filterButton.SetBinding(Button.CommandProperty, nameof(StoreLocatorPageViewModel.SetServicesFilter));
            filterButton.SetBinding(VisualElement.IsVisibleProperty, nameof(StoreLocatorPageViewModel.ShowsFilterButton));
            filterButton.SetValue(SemanticEffect.DescriptionProperty, AppResources.Filters);
            if (Device.RuntimePlatform == Device.iOS)
            {
                filterButton.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
                filterButton.WidthRequest = 100;
            }
            searchAndFilterLayout.Children.Add(filterButton);
            mainGrid.Children.Add(searchAndFilterLayout);
            MapView = new CustomMap();
            Grid.SetRow(MapView, 2);
            MapView.SetBinding(VisualElement.IsVisibleProperty, nameof(StoreLocatorPageViewModel.IsMapTabSelected));
            MapView.SetBinding(CustomMap.CurrentLocationProperty, nameof(StoreLocatorPageViewModel.CurrentLocation), BindingMode.TwoWay);
            MapView.SetBinding(CustomMap.PinsSourceProperty, nameof(StoreLocatorPageViewModel.Pins));
            MapView.SetBinding(CustomMap.MapSpanProperty, nameof(StoreLocatorPageViewModel.CurrentLocation));
            MapView.SetBinding(CustomMap.MapViewCameraChangeCommandProperty, nameof(StoreLocatorPageViewModel.MapDraggedCommand));
            MapView.SetBinding(CustomMap.ShowDetailCommandProperty, nameof(StoreLocatorPageViewModel.ShowStoreDetailCommand));
            MapView.SetBinding(CustomMap.AnnotationSelectedCommandProperty, nameof(StoreLocatorPageViewModel.MapViewAnnotationClicked));
            mainGrid.Children.Add(MapView);
            DataGroupCollectionView = new CollectionView
            {
                IsGrouped = false,
                ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView,
                SelectionMode = SelectionMode.Single,
                ItemTemplate = LoadDataTemplate()
            };
            Grid.SetRow(DataGroupCollectionView, 2);
            AutomationProperties.SetIsInAccessibleTree(DataGroupCollectionView, false);
            DataGroupCollectionView.SetBinding(VisualElement.IsVisibleProperty, nameof(StoreLocatorPageViewModel.IsMapTabSelected), converter: (IValueConverter)Application.Current.Resources["InvertedBoolConverter"]);
            DataGroupCollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(StoreLocatorPageViewModel.Stores));
            DataGroupCollectionView.SelectionChanged += CollectionView_SelectionChanged;
            DataGroupCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(StoreLocatorPageViewModel.ShowStoreDetailCommand));
            DataGroupCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding { Source = DataGroupCollectionView, Path = "SelectedItem" });
            mainGrid.Children.Add(DataGroupCollectionView);
            LocationButtonParent = new StackLayout
            {
                AutomationId = "location_btn_view",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                WidthRequest = 40
            };
            Grid.SetRow(LocationButtonParent, 2);
            if (Device.RuntimePlatform == Device.iOS)
            {
                LocationButtonParent.Margin = new Thickness(10, 10, 10, 35);
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                LocationButtonParent.Margin = new Thickness(10, 10, 10, 10);
            }
            LocationButtonParent.SetValue(SemanticEffect.DescriptionProperty, AppResources.RecenterLocation);
            LocationButtonParent.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            AutomationProperties.SetIsInAccessibleTree(LocationButtonParent, true);
            LocationButtonParent.SetBinding(VisualElement.IsVisibleProperty, nameof(StoreLocatorPageViewModel.IsMapTabSelected));
            CenterToLocationButton = new SvgCachedImage()
            {
                Margin = new Thickness(0),
                AutomationId = "pals_address_star_icon",
                WidthRequest = 40,
            };
            AutomationProperties.SetIsInAccessibleTree(CenterToLocationButton, false);
            CenterToLocationButton.SetBinding(VisualElement.IsVisibleProperty, nameof(StoreLocatorPageViewModel.IsMapTabSelected));
            CenterToLocationButton.SetBinding(CachedImage.SourceProperty, new Binding
            {
                Source = "Location",
                Converter = (IValueConverter)Application.Current.Resources["StringToSvgImageUrlConverter"]
            });
            TapGestureRecognizer centerToLocationTapGesture = new TapGestureRecognizer();
            centerToLocationTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(StoreLocatorPageViewModel.CenterToMyLocationCommand));
            CenterToLocationButton.GestureRecognizers.Add(centerToLocationTapGesture);
            LocationButtonParent.Children.Add(CenterToLocationButton);
            mainGrid.Children.Add(LocationButtonParent);
            StoreLocatorOrderView = new SemanticOrderView { Content = mainGrid };
            Content = new TemplatedContentView { Content = StoreLocatorOrderView };
        }
    }
}
