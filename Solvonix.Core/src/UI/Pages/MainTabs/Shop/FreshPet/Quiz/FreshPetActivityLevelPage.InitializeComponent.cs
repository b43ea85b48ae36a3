/*
 * Builds the quiz page's view tree in code: a title and progress header, then a scrollable
 * question card with bound option rows and previous/next buttons.
 */
using System;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetActivityLevelPage : BaseAppPage<FreshPetActivityLevelPageViewModel>
    {
        /// <summary>
        /// BindingContext is bound to this page's Model, so every later unsourced binding path,
        /// such as Options or MoveToNextQuestion, resolves against that model.
        /// </summary>
        private void InitializeComponent()
        {
            T Resource<T>(string key) => (T)Application.Current.Resources[key];

            FreshPetActivityLevelPageViewModel = this;
            StyleId = StyleId ?? "FreshPetActivityLevelPageViewModel";
            SetBinding(BindingContextProperty, new Binding("Model", source: this));

            var titleView = new NavigationTitleView();
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            NavigationPage.SetTitleView(this, titleView);

            // Page container
            var quizContainer = new Grid
            {
                AutomationId = "freshPetQuizContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Resource<Color>("Chalk"),
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(52) },
                    new RowDefinition { Height = new GridLength(5) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(quizContainer, false);

            // Title row
            var titleContainer = new Grid
            {
                AutomationId = "freshPetQuizTitleContainer",
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(64) }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(9, 2)
            };
            AutomationProperties.SetIsInAccessibleTree(titleContainer, true);
            Grid.SetRow(titleContainer, 0);

            var progressTitleLabel = new Label
            {
                AutomationId = "freshPetQuizProgressTitleLabel",
                Style = Resource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Resource<Color>("SolvonixBlack"),
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(progressTitleLabel, false);
            progressTitleLabel.SetBinding(Label.TextProperty, "QuestionnaireTitle");
            titleContainer.Children.Add(progressTitleLabel);

            var progressLabel = new Label
            {
                AutomationId = "freshPetQuizProgressLabel",
                Style = Resource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Resource<Color>("SolvonixBlack"),
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(progressLabel, false);
            progressLabel.SetBinding(Label.TextProperty, "QuestionnairePosition");
            Grid.SetColumn(progressLabel, 1);
            titleContainer.Children.Add(progressLabel);

            quizContainer.Children.Add(titleContainer);

            // Progress row
            var progressBar = new ProgressBar
            {
                AutomationId = "freshPetQuizProgressBar",
                ProgressColor = Resource<Color>("SolvonixNavy"),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 5
            };
            AutomationProperties.SetIsInAccessibleTree(progressBar, false);
            progressBar.SetBinding(ProgressBar.ProgressProperty, "QuestionnaireProgress");
            Grid.SetRow(progressBar, 1);
            quizContainer.Children.Add(progressBar);

            // Questions area
            var questionsContainer = new Grid
            {
                AutomationId = "freshPetQuizQuestionsContainer",
                BackgroundColor = Resource<Color>("OrangeTint"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(4) },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(questionsContainer, false);
            Grid.SetRow(questionsContainer, 2);

            var backgroundImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill,
                Margin = new Thickness(0)
            };
            backgroundImage.SetBinding(Image.SourceProperty, "PrimaryBackgroundImageUrl");
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 2);
            questionsContainer.Children.Add(backgroundImage);

            var questionScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(questionScrollView, false);

            var questionFrame = new Frame
            {
                AutomationId = "freshPetQuestionFrameContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BorderColor = Color.Transparent,
                IsClippedToBounds = true,
                CornerRadius = 8,
                HasShadow = false,
                Margin = new Thickness(16, 20),
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(questionFrame, false);

            var activityLevelContainer = new StackLayout
            {
                AutomationId = "freshPetActivityLevelContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Resource<Color>("SolvonixWhite"),
                Spacing = 0,
                Padding = new Thickness(20, 16, 20, 24)
            };
            AutomationProperties.SetIsInAccessibleTree(activityLevelContainer, false);

            var questionTitleLabel = new Label
            {
                Margin = new Thickness(0, 16, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Style = Resource<Style>("Headline3"),
                TextColor = Resource<Color>("SolvonixCharcoal")
            };
            questionTitleLabel.SetBinding(Label.TextProperty, "QuestionTitle");
            activityLevelContainer.Children.Add(questionTitleLabel);

            var questionSubtitleLabel = new Label
            {
                Margin = new Thickness(0, 16, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Style = Resource<Style>("Body2"),
                TextColor = Resource<Color>("Color72")
            };
            questionSubtitleLabel.SetBinding(Label.TextProperty, "CurrentQuestion.Line2Text");
            activityLevelContainer.Children.Add(questionSubtitleLabel);

            var optionsLayout = new StackLayout
            {
                StyleId = "ActivityLevelOptionsGrid",
                AutomationId = "freshPetBodyTypeGrid",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 8,
                Margin = new Thickness(0, 24, 0, 0),
                Padding = new Thickness(0)
            };
            ActivityLevelOptionsGrid = optionsLayout;
            AutomationProperties.SetIsInAccessibleTree(optionsLayout, false);
            optionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Options");
            var optionTemplate = new ActivityLevelOptionTemplate { root = this };
            BindableLayout.SetItemTemplate(optionsLayout, new DataTemplate(optionTemplate.LoadDataTemplate));
            activityLevelContainer.Children.Add(optionsLayout);

            var whyDoWeAskLabel = new Label
            {
                Style = Resource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextDecorations = TextDecorations.Underline,
                HeightRequest = 32,
                TextColor = Resource<Color>("SolvonixBlack"),
                Margin = new Thickness(0, 24, 0, 0)
            };
            whyDoWeAskLabel.SetBinding(Label.TextProperty, "CurrentQuestion.WhyDoWeAskTitle");
            whyDoWeAskLabel.SetBinding(IsVisibleProperty, "CurrentQuestion.ShowsWhyDoWeAskThis");
            var whyDoWeAskTap = new TapGestureRecognizer();
            whyDoWeAskTap.SetBinding(TapGestureRecognizer.CommandProperty, "HandleLinkClicked");
            whyDoWeAskTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "CurrentQuestion.WhyDoWeAskText");
            whyDoWeAskLabel.GestureRecognizers.Add(whyDoWeAskTap);
            activityLevelContainer.Children.Add(whyDoWeAskLabel);

            questionFrame.Content = activityLevelContainer;
            questionScrollView.Content = questionFrame;
            questionsContainer.Children.Add(questionScrollView);

            // Footer shadow
            var footerContainer = new Frame
            {
                AutomationId = "freshPetFooterContainer",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BorderColor = Color.Transparent,
                CornerRadius = 0,
                HeightRequest = 8,
                HasShadow = true,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(footerContainer, false);
            Grid.SetRow(footerContainer, 1);
            var footerBrush = new LinearGradientBrush
            {
                StartPoint = new Point(0, 1),
                EndPoint = new Point(0, 0)
            };
            footerBrush.GradientStops.Add(new GradientStop { Color = Color.Transparent, Offset = 2f });
            footerBrush.GradientStops.Add(new GradientStop { Color = Resource<Color>("SolvonixBlack"), Offset = -0.5f });
            footerContainer.Background = footerBrush;
            questionsContainer.Children.Add(footerContainer);

            // Navigation buttons
            var navigationContainer = new Grid
            {
                AutomationId = "freshPetQuizNavigationContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Resource<Color>("Fog"),
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                ColumnSpacing = 16,
                HeightRequest = 80,
                Margin = new Thickness(0),
                Padding = new Thickness(33, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(navigationContainer, false);
            Grid.SetRow(navigationContainer, 2);

            var previousButton = new Button
            {
                AutomationId = "navigateToPreviousQuizQuestionButton",
                Style = Resource<Style>("PrimaryBlueRoundedButtonStyle"),
                BackgroundColor = Color.Transparent,
                BorderWidth = 4,
                BorderColor = Resource<Color>("SolvonixNavy"),
                TextColor = Resource<Color>("SolvonixNavy"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(previousButton, true);
            previousButton.SetBinding(Button.TextProperty, "PreviousButtonText");
            previousButton.SetBinding(Button.CommandProperty, "MoveToPreviousQuestion");
            previousButton.SetBinding(IsEnabledProperty, "IsPreviousButtonEnabled");
            navigationContainer.Children.Add(previousButton);

            var nextButton = new Button
            {
                AutomationId = "navigateToNextQuizQuestionButton",
                Style = Resource<Style>("PrimaryBlueRoundedButtonStyle"),
                TextColor = Resource<Color>("SolvonixWhite"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(nextButton, true);
            nextButton.SetBinding(Button.TextProperty, "NextButtonText");
            nextButton.SetBinding(Button.CommandProperty, "MoveToNextQuestion");
            Grid.SetColumn(nextButton, 1);
            navigationContainer.Children.Add(nextButton);

            questionsContainer.Children.Add(navigationContainer);
            quizContainer.Children.Add(questionsContainer);

            Content = new TemplatedContentView { Content = quizContainer };
        }
    }
}
