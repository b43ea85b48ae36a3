/*
 * Builds the page's view tree in code, with the page's Model as the binding context: a header, a
 * meal-plan list, subscription details, the price and two cart buttons.
 */
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    public partial class FreshPetQuizConfirmationPage : BaseAppPage<FreshPetQuizConfirmationPageViewModel>
    {
        private FreshPetQuizConfirmationPage FreshPetQuizConfirmationPageViewModel;
        private StackLayout MealPlanItemsListLayout;

        /// <summary>
        /// Throws if the key is missing or the resource isn't a T.
        /// </summary>
        private static T GetResource<T>(string key) => (T)Application.Current.Resources[key];

        private void InitializeComponent()
        {
            FreshPetQuizConfirmationPageViewModel = this;
            if (StyleId == null) StyleId = "FreshPetQuizConfirmationPageViewModel";
            SetBinding(BindingContextProperty, new Binding("Model", source: FreshPetQuizConfirmationPageViewModel));

            var titleView = new NavigationTitleView();
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            NavigationPage.SetTitleView(this, titleView);

            var rootLayout = new StackLayout
            {
                Spacing = 0,
                BackgroundColor = Color.White
            };

            var scrollLayout = new StackLayout { Spacing = 0 };

            var contentLayout = new StackLayout
            {
                Padding = new Thickness(0),
                Orientation = StackOrientation.Vertical
            };

            var headerGrid = new Grid
            {
                AutomationId = "freshPetConfirmationHeaderGrid",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(headerGrid, true);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var backgroundImage = new SvgCachedImage
            {
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(backgroundImage, false);
            backgroundImage.SetBinding(SvgCachedImage.SourceProperty, "MealPlanBackgroundImageUrl");
            Grid.SetRowSpan(backgroundImage, 2);
            headerGrid.Children.Add(backgroundImage);

            var headerFrame = new Frame
            {
                AutomationId = "freshPetConfirmationHeaderFrameContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 129,
                BorderColor = Color.White,
                IsClippedToBounds = true,
                CornerRadius = 8f,
                HasShadow = false,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(headerFrame, false);
            Grid.SetRow(headerFrame, 0);

            var headerContentGrid = new Grid
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 129,
                ColumnSpacing = 16,
                Padding = new Thickness(33, 12)
            };
            headerContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

            var mealPlanTitleLabel = new Label
            {
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumn(mealPlanTitleLabel, 0);
            mealPlanTitleLabel.Style = GetResource<Style>("Headline3");
            mealPlanTitleLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            mealPlanTitleLabel.SetBinding(Label.TextProperty, "FreshPetMealPlan.Title");
            headerContentGrid.Children.Add(mealPlanTitleLabel);

            var petImage = new SvgCachedImage
            {
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 80,
                HeightRequest = 80,
                Aspect = Aspect.AspectFill
            };
            Grid.SetColumn(petImage, 1);
            petImage.SetBinding(SvgCachedImage.SourceProperty, "PetImageUrl");
            petImage.Transformations.Add(new CircleTransformation());
            headerContentGrid.Children.Add(petImage);

            headerFrame.Content = headerContentGrid;
            headerGrid.Children.Add(headerFrame);

            var mealPlanItemsGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 4),
                Padding = new Thickness(16)
            };
            AutomationProperties.SetIsInAccessibleTree(mealPlanItemsGrid, false);
            Grid.SetRow(mealPlanItemsGrid, 1);

            MealPlanItemsListLayout = new StackLayout { Margin = new Thickness(0) };
            if (MealPlanItemsListLayout.StyleId == null) MealPlanItemsListLayout.StyleId = "MealPlanItemsListLayout";
            AutomationProperties.SetIsInAccessibleTree(MealPlanItemsListLayout, true);
            MealPlanItemsListLayout.SetBinding(BindableLayout.ItemsSourceProperty, "MealPlans");
            BindableLayout.SetItemTemplate(MealPlanItemsListLayout, new DataTemplate(CreateMealPlanItemView));
            mealPlanItemsGrid.Children.Add(MealPlanItemsListLayout);

            headerGrid.Children.Add(mealPlanItemsGrid);
            contentLayout.Children.Add(headerGrid);

            var subscriptionDetailsLabel = new Label { Margin = new Thickness(16, 20, 16, 0) };
            subscriptionDetailsLabel.Style = GetResource<Style>("Body2Bold");
            subscriptionDetailsLabel.TextColor = Color.Black;
            subscriptionDetailsLabel.SetBinding(Label.TextProperty, "SubscriptionDetails");
            contentLayout.Children.Add(subscriptionDetailsLabel);

            var detailsLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(32, 20, 60, 0),
                Orientation = StackOrientation.Vertical
            };

            var subscriptionTitleLabel = new Label();
            subscriptionTitleLabel.Style = GetResource<Style>("Headline5");
            subscriptionTitleLabel.TextColor = Color.Black;
            subscriptionTitleLabel.SetBinding(Label.TextProperty, "SubscriptionTitle");
            detailsLayout.Children.Add(subscriptionTitleLabel);

            var subscriptionValueLabel = new Label();
            subscriptionValueLabel.Style = GetResource<Style>("Body1");
            subscriptionValueLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            subscriptionValueLabel.Margin = new Thickness(0, 0, 0, 15);
            subscriptionValueLabel.SetBinding(Label.TextProperty, "SubscriptionValue");
            detailsLayout.Children.Add(subscriptionValueLabel);

            var cupsPerDayTitleLabel = new Label();
            cupsPerDayTitleLabel.Style = GetResource<Style>("Headline5");
            cupsPerDayTitleLabel.TextColor = Color.Black;
            cupsPerDayTitleLabel.SetBinding(Label.TextProperty, "CupsPerDayTitle");
            detailsLayout.Children.Add(cupsPerDayTitleLabel);

            var cupsPerDayValueLabel = new Label();
            cupsPerDayValueLabel.Style = GetResource<Style>("Body1");
            cupsPerDayValueLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            cupsPerDayValueLabel.Margin = new Thickness(0, 0, 0, 15);
            cupsPerDayValueLabel.SetBinding(Label.TextProperty, "CupsPerDayValue");
            detailsLayout.Children.Add(cupsPerDayValueLabel);

            var recipesTitleLabel = new Label();
            recipesTitleLabel.Style = GetResource<Style>("Headline5");
            recipesTitleLabel.TextColor = Color.Black;
            recipesTitleLabel.SetBinding(Label.TextProperty, "RecipesTitle");
            detailsLayout.Children.Add(recipesTitleLabel);

            var recipesValueLabel = new Label();
            recipesValueLabel.Style = GetResource<Style>("Body1");
            recipesValueLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            recipesValueLabel.Margin = new Thickness(0, 0, 0, 15);
            recipesValueLabel.SetBinding(Label.TextProperty, "RecipesValue");
            detailsLayout.Children.Add(recipesValueLabel);

            var additionalRecipeInformationLabel = new Label();
            additionalRecipeInformationLabel.Style = GetResource<Style>("Body1");
            additionalRecipeInformationLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            additionalRecipeInformationLabel.Margin = new Thickness(0, 0, 0, 15);
            additionalRecipeInformationLabel.SetBinding(Label.TextProperty, "AdditionalRecipeInformation");
            additionalRecipeInformationLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AdditionalRecipeInformation", converter: GetResource<IValueConverter>("EmptyStringToBoolConverter")));
            detailsLayout.Children.Add(additionalRecipeInformationLabel);

            contentLayout.Children.Add(detailsLayout);

            var divider = new BoxView
            {
                Margin = new Thickness(32, 25, 60, 0),
                HeightRequest = 1,
                BackgroundColor = Color.Gray
            };
            contentLayout.Children.Add(divider);

            var totalPriceTitleLabel = new Label { Margin = new Thickness(32, 6, 60, 0) };
            totalPriceTitleLabel.Style = GetResource<Style>("Headline4");
            totalPriceTitleLabel.TextColor = Color.Black;
            totalPriceTitleLabel.SetBinding(Label.TextProperty, "TotalPricePerDayTitle");
            contentLayout.Children.Add(totalPriceTitleLabel);

            var totalPriceValueLabel = new Label { Margin = new Thickness(32, 0, 60, 38) };
            totalPriceValueLabel.Style = GetResource<Style>("Headline4");
            totalPriceValueLabel.TextColor = GetResource<Color>("SolvonixCharcoal");
            totalPriceValueLabel.SetBinding(Label.TextProperty, "TotalPricePerDayValue");
            contentLayout.Children.Add(totalPriceValueLabel);

            scrollLayout.Children.Add(contentLayout);
            var scrollView = new ScrollView { Content = scrollLayout };
            rootLayout.Children.Add(scrollView);

            var buttonDivider = new Frame { Padding = new Thickness(0) };
            buttonDivider.BackgroundColor = GetResource<Color>("DarkGrayDividerColor");
            buttonDivider.HeightRequest = 2;
            rootLayout.Children.Add(buttonDivider);

            var addToCartButton = new Button();
            addToCartButton.SetBinding(Button.CommandProperty, "AddToCart");
            addToCartButton.TextColor = GetResource<Color>("SolvonixNavy");
            addToCartButton.VerticalOptions = LayoutOptions.FillAndExpand;
            addToCartButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            addToCartButton.Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle");
            addToCartButton.BackgroundColor = GetResource<Color>("SolvonixYellow");
            addToCartButton.SetBinding(Button.TextProperty, "AddToCartText");
            addToCartButton.HeightRequest = 56;
            addToCartButton.Margin = new Thickness(16, 16, 16, 12);
            rootLayout.Children.Add(addToCartButton);

            var nextPetButton = new Button();
            nextPetButton.SetBinding(Button.CommandProperty, "AddToCartAndContinueToNextPet");
            nextPetButton.TextColor = GetResource<Color>("SolvonixNavy");
            nextPetButton.BorderColor = GetResource<Color>("SolvonixNavy");
            nextPetButton.VerticalOptions = LayoutOptions.FillAndExpand;
            nextPetButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            nextPetButton.BackgroundColor = Color.White;
            nextPetButton.BorderWidth = 4;
            nextPetButton.Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle");
            nextPetButton.SetBinding(Button.TextProperty, "NextPetText");
            nextPetButton.SetBinding(VisualElement.IsVisibleProperty, "AnotherPetAvailable");
            nextPetButton.HeightRequest = 56;
            nextPetButton.Margin = new Thickness(16, 0, 16, 16);
            rootLayout.Children.Add(nextPetButton);

            var templatedContentView = new TemplatedContentView { Content = rootLayout };
            Content = templatedContentView;
        }
    }
}
