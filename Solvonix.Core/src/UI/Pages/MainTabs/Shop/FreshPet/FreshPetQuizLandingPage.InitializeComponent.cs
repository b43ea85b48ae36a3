/*
 * Builds the quiz landing page in code, with a header grid, bound copy, quiz buttons, sub-content
 * and FAQ lists in a scroll view, all bound to the page's Model.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        private void InitializeComponent()
        {
            var titleView = new NavigationTitleView();
            var backgroundImage = new SvgCachedImage();
            var logoImage = new SvgCachedImage();
            var promoMessagingStack = new StackLayout();
            var primaryHeaderLabel = new Label();
            var questionsContainer = new Grid();
            var subContentHeaderLabel = new Label();
            var primaryBodyCopyLabel = new Label();
            var createMealPlanButton = new Button();
            var subContentTemplate = new DataTemplate();
            var subContentStack = new StackLayout();
            var reminderLabel = new Label();
            var reminderButton = new Button();
            var reminderStack = new StackLayout();
            var reminderFrame = new Frame();
            var faqHeaderLabel = new Label();
            var faqSeparator = new StackLayout();
            var faqTemplate = new DataTemplate();
            var faqStack = new StackLayout();
            var faqContainer = new StackLayout();
            var quizContainer = new StackLayout();
            var scrollView = new ScrollView();
            var templatedContentView = new TemplatedContentView();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("FreshPetQuizLandingPageViewModel", this);
            if (StyleId == null)
                StyleId = "FreshPetQuizLandingPageViewModel";
            nameScope.RegisterName("FreshPetSubContentGrid", subContentStack);
            if (subContentStack.StyleId == null)
                subContentStack.StyleId = "FreshPetSubContentGrid";
            nameScope.RegisterName("FreshPetFAQ", faqStack);
            if (faqStack.StyleId == null)
                faqStack.StyleId = "FreshPetFAQ";

            this.FreshPetQuizLandingPageViewModel = this;
            this.FreshPetSubContentGrid = subContentStack;
            this.FreshPetFAQ = faqStack;

            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            SetValue(NavigationPage.TitleViewProperty, titleView);

            scrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
            scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
            scrollView.BackgroundColor = GetResource<Color>("OrangeTint");

            quizContainer.AutomationId = "freshPetQuizContainer";
            AutomationProperties.SetIsInAccessibleTree(quizContainer, false);
            quizContainer.BackgroundColor = Color.Transparent;
            quizContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            quizContainer.VerticalOptions = LayoutOptions.FillAndExpand;
            quizContainer.Spacing = 0;
            quizContainer.Margin = new Thickness(0);
            quizContainer.Padding = new Thickness(0);

            questionsContainer.AutomationId = "freshPetQuizQuestionsContainer";
            questionsContainer.BackgroundColor = GetResource<Color>("OrangeTint");
            questionsContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            questionsContainer.VerticalOptions = LayoutOptions.Start;
            questionsContainer.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = 95 },
                new RowDefinition { Height = 64 },
                new RowDefinition { Height = 44 },
                new RowDefinition { Height = 16 }
            };
            questionsContainer.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 8 },
                new ColumnDefinition { Width = 200 },
                new ColumnDefinition { Width = GridLength.Star }
            };
            questionsContainer.Margin = new Thickness(0);
            questionsContainer.Padding = new Thickness(0);

            backgroundImage.SetBinding(CachedImage.SourceProperty, "LatestContent.PrimaryBackgroundImage");
            AutomationProperties.SetIsInAccessibleTree(backgroundImage, false);
            backgroundImage.HorizontalOptions = LayoutOptions.FillAndExpand;
            backgroundImage.VerticalOptions = LayoutOptions.FillAndExpand;
            backgroundImage.Aspect = Aspect.AspectFill;
            backgroundImage.Margin = new Thickness(0);
            Grid.SetRow(backgroundImage, 0);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 4);
            Grid.SetColumnSpan(backgroundImage, 3);
            questionsContainer.Children.Add(backgroundImage);

            promoMessagingStack.BackgroundColor = GetResource<Color>("Color84");
            promoMessagingStack.HorizontalOptions = LayoutOptions.Center;
            promoMessagingStack.VerticalOptions = LayoutOptions.Start;
            promoMessagingStack.HeightRequest = 95;
            promoMessagingStack.WidthRequest = 128;
            promoMessagingStack.Margin = new Thickness(0);
            Grid.SetRow(promoMessagingStack, 0);
            Grid.SetColumn(promoMessagingStack, 1);

            logoImage.SetBinding(CachedImage.SourceProperty, new Binding(".",
                converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"),
                source: "FreshPetLogo"));
            AutomationProperties.SetIsInAccessibleTree(logoImage, false);
            logoImage.HorizontalOptions = LayoutOptions.Center;
            logoImage.VerticalOptions = LayoutOptions.End;
            logoImage.HeightRequest = 60;
            logoImage.WidthRequest = 116;
            logoImage.Margin = new Thickness(0, 29, 0, 0);
            promoMessagingStack.Children.Add(logoImage);
            questionsContainer.Children.Add(promoMessagingStack);

            primaryHeaderLabel.AutomationId = "freshPetQuizPrimaryHeaderLabel";
            primaryHeaderLabel.SetBinding(Label.TextProperty, "LatestContent.PrimaryHeader");
            primaryHeaderLabel.TextColor = Color.White;
            primaryHeaderLabel.Style = GetResource<Style>("Headline2");
            primaryHeaderLabel.HorizontalTextAlignment = TextAlignment.Start;
            primaryHeaderLabel.VerticalTextAlignment = TextAlignment.Center;
            primaryHeaderLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            primaryHeaderLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(primaryHeaderLabel, 1);
            Grid.SetColumn(primaryHeaderLabel, 1);
            Grid.SetRowSpan(primaryHeaderLabel, 2);
            primaryHeaderLabel.MinimumHeightRequest = (double)new OnPlatform<double>
            {
                Platforms =
                {
                    new On
                    {
                        Platform = new List<string>(1) { Device.Android },
                        Value = "80"
                    }
                }
            };
            questionsContainer.Children.Add(primaryHeaderLabel);
            quizContainer.Children.Add(questionsContainer);

            subContentHeaderLabel.AutomationId = "freshPetQuizSubContentHeaderLabel";
            subContentHeaderLabel.SetBinding(Label.TextProperty, "InitialSubHeader");
            subContentHeaderLabel.TextColor = GetResource<Color>("SolvonixNavy");
            subContentHeaderLabel.Style = GetResource<Style>("Headline3");
            subContentHeaderLabel.HorizontalTextAlignment = TextAlignment.Start;
            subContentHeaderLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            subContentHeaderLabel.VerticalOptions = LayoutOptions.Start;
            subContentHeaderLabel.Margin = new Thickness(16, 16, 16, 0);
            quizContainer.Children.Add(subContentHeaderLabel);

            primaryBodyCopyLabel.AutomationId = "freshPetQuizPrimaryBodyCopyLabel";
            primaryBodyCopyLabel.SetBinding(Label.TextProperty, "LatestContent.PrimaryBodyCopy");
            primaryBodyCopyLabel.TextColor = GetResource<Color>("SolvonixNavy");
            primaryBodyCopyLabel.Style = GetResource<Style>("Body2");
            primaryBodyCopyLabel.HorizontalTextAlignment = TextAlignment.Start;
            primaryBodyCopyLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            primaryBodyCopyLabel.VerticalOptions = LayoutOptions.Start;
            primaryBodyCopyLabel.Margin = new Thickness(16, 16, 16, 0);
            primaryBodyCopyLabel.MinimumHeightRequest = (double)new OnPlatform<double>
            {
                Platforms =
                {
                    new On
                    {
                        Platform = new List<string>(1) { Device.Android },
                        Value = "100"
                    }
                }
            };
            quizContainer.Children.Add(primaryBodyCopyLabel);

            createMealPlanButton.AutomationId = "freshPetQuizPrimaryCreateMealPlanButton";
            createMealPlanButton.SetBinding(SemanticEffect.DescriptionProperty, "LatestContent.PrimaryButtonText");
            createMealPlanButton.SetBinding(VisualElement.IsVisibleProperty, "HasNetworkConnection");
            createMealPlanButton.SetBinding(Button.TextProperty, "LatestContent.PrimaryButtonText");
            createMealPlanButton.Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle");
            createMealPlanButton.SetBinding(Button.CommandProperty, "StartFreshPetQuiz");
            createMealPlanButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            createMealPlanButton.VerticalOptions = LayoutOptions.Start;
            createMealPlanButton.CornerRadius = 22;
            createMealPlanButton.Margin = new Thickness(16);
            quizContainer.Children.Add(createMealPlanButton);

            subContentStack.SetBinding(BindableLayout.ItemsSourceProperty, "LatestContent.SubContent");
            subContentStack.AutomationId = "freshPetSubContentGrid";
            AutomationProperties.SetIsInAccessibleTree(subContentStack, false);
            subContentStack.BackgroundColor = GetResource<Color>("OrangeTint");
            subContentStack.HorizontalOptions = LayoutOptions.FillAndExpand;
            subContentStack.VerticalOptions = LayoutOptions.Start;
            subContentStack.Spacing = 8;
            subContentStack.Margin = new Thickness(0);
            subContentStack.Padding = new Thickness(0);
            var subContentTemplateLoader = new SubContentTemplateLoader
            {
                parentValues = new object[] { subContentTemplate, subContentStack, quizContainer, scrollView, templatedContentView, this },
                root = this
            };
            ((IDataTemplate)subContentTemplate).LoadTemplate = subContentTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(subContentStack, subContentTemplate);
            quizContainer.Children.Add(subContentStack);

            AutomationProperties.SetIsInAccessibleTree(reminderFrame, true);
            reminderFrame.BorderColor = GetResource<Color>("Color84");
            reminderFrame.BackgroundColor = GetResource<Color>("Color84");
            reminderFrame.SetBinding(VisualElement.IsVisibleProperty, "HasNetworkConnection");
            reminderFrame.CornerRadius = 10f;
            reminderFrame.HasShadow = false;
            reminderFrame.Margin = new Thickness(16, 16, 16, 0);

            reminderStack.BackgroundColor = Color.Transparent;
            reminderStack.HorizontalOptions = LayoutOptions.FillAndExpand;
            reminderStack.Spacing = 8;
            reminderStack.Padding = new Thickness(4, 8);

            reminderLabel.AutomationId = "freshPetQuizGetStartedReminderLabel";
            reminderLabel.SetBinding(Label.TextProperty, "GetStartedReminderText");
            reminderLabel.Style = GetResource<Style>("Headline3");
            reminderLabel.TextColor = Color.White;
            reminderLabel.HorizontalTextAlignment = TextAlignment.Center;
            reminderLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            reminderLabel.VerticalOptions = LayoutOptions.Start;
            reminderLabel.Margin = new Thickness(0);
            reminderLabel.MinimumHeightRequest = (double)new OnPlatform<double>
            {
                Platforms =
                {
                    new On
                    {
                        Platform = new List<string>(1) { Device.Android },
                        Value = "100"
                    }
                }
            };
            reminderStack.Children.Add(reminderLabel);

            reminderButton.AutomationId = "freshPetQuizGetStartedReminderButton";
            reminderButton.SetValue(SemanticEffect.DescriptionProperty, AppResources.CreateMealPlanText);
            reminderButton.SetBinding(Button.TextProperty, "GetStartedButtonText");
            reminderButton.Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle");
            reminderButton.TextColor = GetResource<Color>("SolvonixNavy");
            reminderButton.BackgroundColor = Color.White;
            reminderButton.BorderColor = Color.White;
            reminderButton.SetBinding(Button.CommandProperty, "StartFreshPetQuiz");
            reminderButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            reminderButton.VerticalOptions = LayoutOptions.Start;
            reminderButton.CornerRadius = 22;
            reminderButton.Margin = new Thickness(4, 0);
            reminderStack.Children.Add(reminderButton);
            reminderFrame.Content = reminderStack;
            quizContainer.Children.Add(reminderFrame);

            faqContainer.BackgroundColor = GetResource<Color>("OrangeTint");
            faqContainer.SetBinding(VisualElement.IsVisibleProperty, "HasNetworkConnection");
            faqContainer.Orientation = StackOrientation.Vertical;
            faqContainer.Padding = new Thickness(30, 40);

            faqHeaderLabel.SetBinding(Label.TextProperty, "FaqText");
            faqHeaderLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.HeaderText);
            faqHeaderLabel.AutomationId = "faqHeaderLabel";
            faqHeaderLabel.Style = GetResource<Style>("Headline4");
            faqHeaderLabel.TextColor = GetResource<Color>("SolvonixNavy");
            faqHeaderLabel.Margin = new Thickness(0, 0, 0, 16);
            faqContainer.Children.Add(faqHeaderLabel);

            faqSeparator.BackgroundColor = GetResource<Color>("SolvonixNavy");
            faqSeparator.HorizontalOptions = LayoutOptions.FillAndExpand;
            faqSeparator.HeightRequest = 1;
            faqSeparator.Margin = new Thickness(0, 0, 0, 10);
            faqContainer.Children.Add(faqSeparator);

            faqStack.SetBinding(BindableLayout.ItemsSourceProperty, "FAQ");
            faqStack.AutomationId = "freshPetFAQContainer";
            faqStack.BackgroundColor = Color.Transparent;
            var faqTemplateLoader = new FaqTemplateLoader
            {
                parentValues = new object[] { faqTemplate, faqStack, faqContainer, quizContainer, scrollView, templatedContentView, this },
                root = this
            };
            ((IDataTemplate)faqTemplate).LoadTemplate = faqTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(faqStack, faqTemplate);
            faqContainer.Children.Add(faqStack);
            quizContainer.Children.Add(faqContainer);

            scrollView.Content = quizContainer;
            templatedContentView.SetValue(ContentView.ContentProperty, scrollView);
            SetValue(ContentPage.ContentProperty, templatedContentView);
        }

        /// <summary>
        /// Page resources win over application resources; a key missing from both makes the
        /// application indexer throw.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
}
