/*
 * Builds the pet slider in code: a pet carousel, a sub-category strip, an optional header with
 * dismiss, sort and switch-pet actions, then a divider row.
 */
using System.Diagnostics.CodeAnalysis;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSliderContentView : ContentView
    {
        public HomePetsSliderContentView()
        {
            InitializeComponent();
        }

        private static T GetResource<T>(string key)
        {
            // The lookup and the cast both throw if the key is missing or holds another type.
            return (T)Application.Current.Resources[key];
        }

        private void InitializeComponent()
        {
            BackgroundColor = GetResource<Color>("SolvonixNavy");

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(240) },
                    new RowDefinition { Height = new GridLength(150) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(4) }
                }
            };

            var petsCarousel = new CarouselView
            {
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Loop = false,
                PeekAreaInsets = new Thickness(0)
            };
            if (Device.RuntimePlatform == Device.Android)
            {
                petsCarousel.Position = 0;
            }
            petsCarousel.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Pets"));
            petsCarousel.SetBinding(CarouselView.CurrentItemProperty, new Binding("SelectedPet"));

            var petsNotEmptyTrigger = new DataTrigger(typeof(CarouselView))
            {
                Binding = new Binding("IsPetsEmpty"),
                Value = "False"
            };
            petsNotEmptyTrigger.Setters.Add(new Setter
            {
                Property = CarouselView.PeekAreaInsetsProperty,
                Value = new Thickness(40)
            });
            petsCarousel.Triggers.Add(petsNotEmptyTrigger);

            petsCarousel.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                ItemSpacing = 0,
                SnapPointsAlignment = SnapPointsAlignment.Center,
                SnapPointsType = SnapPointsType.MandatorySingle
            };
            petsCarousel.ItemTemplate = new DataTemplate(LoadPetItemTemplate);
            rootGrid.Children.Add(petsCarousel);

            var categoryView = new HomePetsCategoryView();
            CategoryView = categoryView;
            categoryView.SetValue(SemanticEffect.SemanticInclusionProperty, Xamarin.CommunityToolkit.Effects.Semantic.SemanticInclusion.Exclude);
            categoryView.SetBinding(HomePetsCategoryView.ItemsSourceProperty, new Binding("Categories"));
            categoryView.SetBinding(HomePetsCategoryView.SelectedItemProperty, new Binding("SelectedSubCategory", BindingMode.TwoWay));
            categoryView.SetValue(HomePetsCategoryView.HeaderHeightProperty, 30d);
            categoryView.SetValue(HomePetsCategoryView.ItemHeightProperty, 120d);
            categoryView.SetValue(HomePetsCategoryView.ItemWidthProperty, 84d);
            categoryView.SetBinding(HomePetsCategoryView.ScrollIndexProperty, new Binding("SubCatsScrollPosition"));
            Grid.SetRow(categoryView, 1);
            categoryView.ControlTemplate = new ControlTemplate(LoadCategoryControlTemplate);
            categoryView.SetValue(HomePetsCategoryView.HeaderTemplateProperty, new DataTemplate(LoadCategoryHeaderTemplate));
            categoryView.SetValue(HomePetsCategoryView.DividerTemplateProperty, new DataTemplate(LoadCategoryDividerTemplate));
            categoryView.SetValue(HomePetsCategoryView.ItemTemplateProperty, new DataTemplate(LoadCategoryItemTemplate));
            rootGrid.Children.Add(categoryView);

            var headerStack = new StackLayout
            {
                Spacing = 0,
                HeightRequest = 50
            };
            headerStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryHasHeader"));
            Grid.SetRow(headerStack, 2);

            var headerFlex = new FlexLayout
            {
                BackgroundColor = GetResource<Color>("SolvonixWhite"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                JustifyContent = FlexJustify.SpaceBetween,
                AlignItems = FlexAlignItems.Center,
                Padding = new Thickness(10, 0)
            };

            var subCategoryNameLabel = new Label();
            SelectedSubCategoryNameLabel = subCategoryNameLabel;
            subCategoryNameLabel.SetBinding(SemanticEffect.DescriptionProperty, new Binding("SelectedSubCategoryNameAccessibilityText"));
            subCategoryNameLabel.SetBinding(Label.TextProperty, new Binding("SelectedSubCategoryName"));
            subCategoryNameLabel.AutomationId = "selectedSubCategoryName";
            subCategoryNameLabel.Style = GetResource<Style>("LabelCircularBoldSize14Style");
            subCategoryNameLabel.TextTransform = TextTransform.Uppercase;
            subCategoryNameLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            subCategoryNameLabel.VerticalTextAlignment = TextAlignment.Center;
            headerFlex.Children.Add(subCategoryNameLabel);

            var alertGrid = new Grid();
            alertGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryHasAlert"));
            var dismissLabel = new Label();
            dismissLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.DismissText);
            dismissLabel.SetValue(SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);
            dismissLabel.Text = AppResources.DismissText;
            dismissLabel.Style = GetResource<Style>("LabelCircularBoldSize14Style");
            dismissLabel.AutomationId = "dismissLink";
            dismissLabel.HorizontalTextAlignment = TextAlignment.End;
            dismissLabel.TextDecorations = TextDecorations.Underline;
            dismissLabel.TextColor = GetResource<Color>("SolvonixNavy");
            var dismissTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            dismissTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectedSubCategoryDismissAlertCommand"));
            dismissLabel.GestureRecognizers.Add(dismissTap);
            alertGrid.Children.Add(dismissLabel);
            headerFlex.Children.Add(alertGrid);

            var sortGrid = new Grid();
            sortGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryHasSortDashboard"));
            var sortLabel = new Label();
            sortLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryShowSortText"));
            Grid.SetColumn(sortLabel, 1);
            sortLabel.SetBinding(SemanticEffect.DescriptionProperty, new Binding("SelectedSubCategorySortAccessibilityText"));
            sortLabel.SetBinding(Label.TextProperty, new Binding("SelectedSubCategorySortText"));
            sortLabel.Style = GetResource<Style>("LabelCircularBoldSize16Style");
            sortLabel.HorizontalTextAlignment = TextAlignment.End;
            sortLabel.AutomationId = "sortText";
            sortLabel.TextColor = GetResource<Color>("SolvonixNavy");
            sortGrid.Children.Add(sortLabel);
            headerFlex.Children.Add(sortGrid);

            var switchPetGrid = new Grid
            {
                WidthRequest = 100,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            switchPetGrid.SetValue(AutomationProperties.IsInAccessibleTreeProperty, (bool?)false);
            switchPetGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryShowWholeHealthDashboard"));
            var switchPetTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            switchPetTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SwitchPetsCommand"));
            switchPetGrid.GestureRecognizers.Add(switchPetTap);

            var switchPetIcon = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 15,
                WidthRequest = 15,
                VerticalOptions = LayoutOptions.Center
            };
            switchPetIcon.SetValue(AutomationProperties.IsInAccessibleTreeProperty, (bool?)false);
            switchPetIcon.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"), source: "SwitchPetsIcon"));
            switchPetGrid.Children.Add(switchPetIcon);

            var switchPetLabel = new Label();
            Grid.SetColumn(switchPetLabel, 1);
            switchPetLabel.Text = AppResources.SwitchPetText;
            switchPetLabel.Style = GetResource<Style>("LabelSize12Style");
            switchPetLabel.AutomationId = "sortText";
            switchPetLabel.MaxLines = 1;
            switchPetLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.SwitchPetText);
            switchPetLabel.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            switchPetLabel.TextColor = GetResource<Color>("SolvonixNavy");
            switchPetGrid.Children.Add(switchPetLabel);
            headerFlex.Children.Add(switchPetGrid);

            headerStack.Children.Add(headerFlex);
            rootGrid.Children.Add(headerStack);

            var horizontalDivider = new BoxView();
            horizontalDivider.SetValue(AutomationProperties.IsInAccessibleTreeProperty, (bool?)false);
            horizontalDivider.AutomationId = "horizontalDivider";
            horizontalDivider.SetBinding(VisualElement.BackgroundProperty, new Binding("HorizontalDividerBackground"));
            Grid.SetRow(horizontalDivider, 3);
            rootGrid.Children.Add(horizontalDivider);

            var sortProgressBar = new ProgressBar();
            Grid.SetRow(sortProgressBar, 3);
            sortProgressBar.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedSubCategoryHasSortDashboard"));
            sortProgressBar.AutomationId = "horizontalDivider";
            sortProgressBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            sortProgressBar.SetBinding(ProgressBar.ProgressProperty, new Binding("SelectedSubCategorySortPercentage"));
            sortProgressBar.ProgressColor = GetResource<Color>("SolvonixNavy");
            sortProgressBar.BackgroundColor = GetResource<Color>("Steel");
            sortProgressBar.SetValue(AutomationProperties.IsInAccessibleTreeProperty, (bool?)false);
            rootGrid.Children.Add(sortProgressBar);

            Content = rootGrid;
        }
    }
}
