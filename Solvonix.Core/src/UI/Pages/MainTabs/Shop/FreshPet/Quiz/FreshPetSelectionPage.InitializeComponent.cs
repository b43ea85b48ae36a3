/*
 * Builds the quiz page's view tree in code: title and progress rows, a scrolling question card
 * listing the bound "Options", and previous/next buttons, all bound through the page's "Model".
 */
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetSelectionPage : BaseAppPage<FreshPetSelectionPageViewModel>
    {
        private static T GetAppResource<T>(string key)
        {
            // A missing key makes the indexer throw, and a value of another type fails the cast.
            return (T)Application.Current.Resources[key];
        }

        private void InitializeComponent()
        {
            var titleView = new NavigationTitleView();
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");

            var rootGrid = new Grid
            {
                AutomationId = "freshPetQuizContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetAppResource<Color>("Chalk"),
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
            AutomationProperties.SetIsInAccessibleTree(rootGrid, false);

            var templatedContent = new TemplatedContentView();

            var titleGrid = new Grid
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
            AutomationProperties.SetIsInAccessibleTree(titleGrid, true);
            Grid.SetRow(titleGrid, 0);

            var questionnaireTitleLabel = new Label
            {
                AutomationId = "freshPetQuizProgressTitleLabel",
                Style = GetAppResource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(questionnaireTitleLabel, false);
            questionnaireTitleLabel.SetBinding(Label.TextProperty, "QuestionnaireTitle");
            titleGrid.Children.Add(questionnaireTitleLabel);

            var questionnairePositionLabel = new Label
            {
                AutomationId = "freshPetQuizProgressLabel",
                Style = GetAppResource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                Margin = new Thickness(0)
            };
            AutomationProperties.SetIsInAccessibleTree(questionnairePositionLabel, false);
            questionnairePositionLabel.SetBinding(Label.TextProperty, "QuestionnairePosition");
            Grid.SetColumn(questionnairePositionLabel, 1);
            titleGrid.Children.Add(questionnairePositionLabel);

            rootGrid.Children.Add(titleGrid);

            var progressBar = new ProgressBar
            {
                AutomationId = "freshPetQuizProgressBar",
                ProgressColor = GetAppResource<Color>("SolvonixNavy"),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 5
            };
            AutomationProperties.SetIsInAccessibleTree(progressBar, false);
            progressBar.SetBinding(ProgressBar.ProgressProperty, "QuestionnaireProgress");
            Grid.SetRow(progressBar, 1);
            rootGrid.Children.Add(progressBar);

            var questionsGrid = new Grid
            {
                AutomationId = "freshPetQuizQuestionsContainer",
                BackgroundColor = GetAppResource<Color>("OrangeTint"),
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
            AutomationProperties.SetIsInAccessibleTree(questionsGrid, false);
            Grid.SetRow(questionsGrid, 2);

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
            questionsGrid.Children.Add(backgroundImage);

            var questionScroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Margin = new Thickness(0)
            };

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

            var selectionLayout = new StackLayout
            {
                AutomationId = "freshPetPetSelectionContainer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Spacing = 0,
                Padding = new Thickness(20, 16, 20, 24)
            };
            AutomationProperties.SetIsInAccessibleTree(selectionLayout, false);

            var headerLayout = new StackLayout
            {
                AutomationId = "PetSelectionHeader"
            };
            AutomationProperties.SetIsInAccessibleTree(headerLayout, true);

            var line1Label = new Label
            {
                Margin = new Thickness(0, 16, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Style = GetAppResource<Style>("Headline4"),
                TextColor = GetAppResource<Color>("SolvonixCharcoal")
            };
            line1Label.SetBinding(Label.TextProperty, "CurrentQuestion.Line1Text");
            headerLayout.Children.Add(line1Label);

            var line2Label = new Label
            {
                Margin = new Thickness(0, 16, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Style = GetAppResource<Style>("Body2"),
                TextColor = GetAppResource<Color>("Color72")
            };
            line2Label.SetBinding(Label.TextProperty, "CurrentQuestion.Line2Text");
            headerLayout.Children.Add(line2Label);

            selectionLayout.Children.Add(headerLayout);

            var optionsLayout = new StackLayout
            {
                AutomationId = "freshPetPetSelectionGrid",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 8,
                Margin = new Thickness(0, 32, 0, 0),
                Padding = new Thickness(0)
            };
            optionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Options");
            AutomationProperties.SetIsInAccessibleTree(optionsLayout, true);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("FreshPetSelectionPageViewModel", this);
            if (StyleId == null) StyleId = "FreshPetSelectionPageViewModel";
            nameScope.RegisterName("PetSelectionOptionsGrid", optionsLayout);
            if (optionsLayout.StyleId == null) optionsLayout.StyleId = "PetSelectionOptionsGrid";
            FreshPetSelectionPageViewModel = this;
            PetSelectionOptionsGrid = optionsLayout;

            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            NavigationPage.SetTitleView(this, titleView);

            var optionTemplate = new DataTemplate();
            var optionTemplateLoader = new PetOptionTemplateLoader
            {
                parentValues = new object[]
                {
                    optionTemplate, optionsLayout, selectionLayout, questionFrame, questionScroll,
                    questionsGrid, rootGrid, templatedContent, this
                },
                root = this
            };
            ((IDataTemplate)optionTemplate).LoadTemplate = optionTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(optionsLayout, optionTemplate);
            selectionLayout.Children.Add(optionsLayout);

            var addNewPetButton = new Button
            {
                Text = AppResources.AddNewFreshPetPetText,
                AutomationId = "freshPetAddANewPetButton",
                Style = GetAppResource<Style>("PrimaryBlueButtonStyle"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent,
                TextColor = GetAppResource<Color>("SolvonixNavy"),
                HeightRequest = 44,
                Margin = new Thickness(0, 16, 0, 0)
            };
            AutomationProperties.SetIsInAccessibleTree(addNewPetButton, true);
            addNewPetButton.SetBinding(Button.CommandProperty, "HandleNewPetSelected");
            selectionLayout.Children.Add(addNewPetButton);

            var whyDoWeAskLabel = new Label
            {
                Style = GetAppResource<Style>("Body2"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextDecorations = TextDecorations.Underline,
                HeightRequest = 32,
                TextColor = Color.Black,
                Margin = new Thickness(0, 24, 0, 0)
            };
            whyDoWeAskLabel.SetBinding(Label.TextProperty, "CurrentQuestion.WhyDoWeAskTitle");
            whyDoWeAskLabel.SetBinding(IsVisibleProperty, "CurrentQuestion.ShowsWhyDoWeAskThis");
            var whyDoWeAskTap = new TapGestureRecognizer();
            whyDoWeAskTap.SetBinding(TapGestureRecognizer.CommandProperty, "HandleLinkClicked");
            whyDoWeAskTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "CurrentQuestion.WhyDoWeAskText");
            whyDoWeAskLabel.GestureRecognizers.Add(whyDoWeAskTap);
            selectionLayout.Children.Add(whyDoWeAskLabel);

            questionFrame.Content = selectionLayout;
            questionScroll.Content = questionFrame;
            questionsGrid.Children.Add(questionScroll);

            var footerFrame = new Frame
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
            AutomationProperties.SetIsInAccessibleTree(footerFrame, false);
            Grid.SetRow(footerFrame, 1);
            var footerGradient = new LinearGradientBrush
            {
                StartPoint = new Point(0, 1),
                EndPoint = new Point(0, 0)
            };
            footerGradient.GradientStops.Add(new GradientStop(Color.Transparent, 2f));
            footerGradient.GradientStops.Add(new GradientStop(Color.Black, -0.5f));
            footerFrame.Background = footerGradient;
            questionsGrid.Children.Add(footerFrame);

            var navigationGrid = new Grid
            {
                AutomationId = "freshPetQuizNavigationContainer",
                IsVisible = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetAppResource<Color>("Fog"),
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
            AutomationProperties.SetIsInAccessibleTree(navigationGrid, false);
            Grid.SetRow(navigationGrid, 2);

            var previousButton = new Button
            {
                AutomationId = "navigateToPreviousQuizQuestionButton",
                Style = GetAppResource<Style>("PrimaryBlueRoundedButtonStyle"),
                BackgroundColor = Color.Transparent,
                BorderWidth = 4,
                BorderColor = GetAppResource<Color>("SolvonixNavy"),
                TextColor = GetAppResource<Color>("SolvonixNavy"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(previousButton, true);
            previousButton.SetBinding(Button.TextProperty, "PreviousButtonText");
            previousButton.SetBinding(Button.CommandProperty, "MoveToPreviousQuestion");
            previousButton.SetBinding(IsEnabledProperty, "IsPreviousButtonEnabled");
            navigationGrid.Children.Add(previousButton);

            var nextButton = new Button
            {
                AutomationId = "navigateToNextQuizQuestionButton",
                Style = GetAppResource<Style>("PrimaryBlueRoundedButtonStyle"),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(nextButton, true);
            nextButton.SetBinding(Button.TextProperty, "NextButtonText");
            nextButton.SetBinding(Button.CommandProperty, "MoveToNextQuestion");
            Grid.SetColumn(nextButton, 1);
            navigationGrid.Children.Add(nextButton);

            questionsGrid.Children.Add(navigationGrid);
            rootGrid.Children.Add(questionsGrid);

            templatedContent.Content = rootGrid;
            Content = templatedContent;
        }
    }
}
