/*
 * Builds the rewards page's view tree in code: a pull-to-refresh scroll view holds a progress
 * summary, an offers list whose item templates a date selector picks, and a perks list, all bound
 * to the page's Model.
 */
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Pages.MainTabs.Account.TemplateSelectors;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage : BaseAppPage<PalsRewardsPageViewModel>
    {
        /// <summary>
        /// Names are registered and templates created before use, since the selector takes both
        /// templates.
        /// </summary>
        private void InitializeComponent()
        {
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);

            var headingLabel = new Label();
            var numberLabel = new Label();
            var headerRow = new StackLayout();
            var progressLeftLabel = new Label();
            var progressRightLabel = new Label();
            var progressTextRow = new StackLayout();
            var progressBar = new ProgressBar();
            var progressBarContainer = new StackLayout();
            var progressTextView = new StackLayout();
            var progressOrderView = new SemanticOrderView();
            var summarySection = new StackLayout();
            var offersLayout = new StackLayout();
            var emptyOffersGrid = new Grid();
            var emptyOffersLabel = new Label();
            var perksHeaderLabel = new Label();
            var perksMessageLabel = new Label();
            var perksLayout = new StackLayout();
            var mainLayout = new StackLayout();
            var scrollView = new ScrollView();
            var refreshView = new RefreshView();
            var templatedContentView = new TemplatedContentView();

            nameScope.RegisterName("PalsRewardsContentPage", this);
            if (StyleId == null) StyleId = "PalsRewardsContentPage";
            nameScope.RegisterName("PalsRewardsProgressbarView", progressOrderView);
            if (progressOrderView.StyleId == null) progressOrderView.StyleId = "PalsRewardsProgressbarView";
            nameScope.RegisterName("PalsRewardProgressTextView", progressTextView);
            if (progressTextView.StyleId == null) progressTextView.StyleId = "PalsRewardProgressTextView";
            nameScope.RegisterName("PalsRewardProgressbarView", progressBarContainer);
            if (progressBarContainer.StyleId == null) progressBarContainer.StyleId = "PalsRewardProgressbarView";
            PalsRewardsContentPage = this;
            PalsRewardsProgressbarView = progressOrderView;
            PalsRewardProgressTextView = progressTextView;
            PalsRewardProgressbarView = progressBarContainer;

            var resources = new ResourceDictionary();
            templatedContentView.Resources = resources;
            var viewMoreTemplate = new DataTemplate(LoadViewMoreTemplate);
            resources.Add("ViewMoreTemplate", viewMoreTemplate);
            var rewardTemplate = new DataTemplate(LoadRewardTemplate);
            resources.Add("RewardTemplate", rewardTemplate);
            var dateTemplateSelector = new PalsRewardsDateTemplate
            {
                ViewMoreTemplate = viewMoreTemplate,
                RewardTemplate = rewardTemplate
            };
            resources.Add("PalsRewardsDateTemplate", dateTemplateSelector);

            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            BackgroundColor = (Color)FindResource("SolvonixPageBackground");

            var titleView = new NavigationTitleView();
            titleView.ShowLogo = false;
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            NavigationPage.SetTitleView(this, titleView);

            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");

            mainLayout.Spacing = 0d;
            mainLayout.Orientation = StackOrientation.Vertical;

            summarySection.Orientation = StackOrientation.Vertical;
            summarySection.HorizontalOptions = LayoutOptions.FillAndExpand;
            summarySection.VerticalOptions = LayoutOptions.Start;
            summarySection.Margin = new Thickness(0d);
            summarySection.Padding = new Thickness(0d);
            summarySection.Spacing = 0d;
            AutomationProperties.SetIsInAccessibleTree(summarySection, false);
            summarySection.BackgroundColor = (Color)FindResource("Chalk");

            headerRow.Margin = new Thickness(10d, 20d, 10d, 8d);
            headerRow.Orientation = StackOrientation.Horizontal;
            AutomationProperties.SetIsInAccessibleTree(headerRow, false);

            headingLabel.HorizontalOptions = LayoutOptions.Start;
            headingLabel.AutomationId = "pals_heading_text";
            headingLabel.SetBinding(Label.TextProperty, "PalsRewardsLabel");
            headingLabel.Style = (Style)FindResource("Headline5");
            headingLabel.TextColor = (Color)FindResource("SolvonixCharcoal");
            AutomationProperties.SetIsInAccessibleTree(headingLabel, true);
            headingLabel.SetBinding(SemanticEffect.DescriptionProperty, "PalsRewardsLabel");
            headingLabel.SetValue(SemanticEffect.HeadingLevelProperty, HeadingLevel.H2);
            headerRow.Children.Add(headingLabel);

            numberLabel.AutomationId = "pals_id_label";
            numberLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            numberLabel.SetBinding(Label.TextProperty, "PalsRewardsNumber");
            numberLabel.Style = (Style)FindResource("LabelSize17Style");
            numberLabel.TextColor = (Color)FindResource("Color72");
            numberLabel.CharacterSpacing = 0.15;
            AutomationProperties.SetIsInAccessibleTree(numberLabel, true);
            numberLabel.SetBinding(SemanticEffect.DescriptionProperty, "PalsRewardsAccessibleNumber");
            headerRow.Children.Add(numberLabel);
            summarySection.Children.Add(headerRow);

            progressTextView.Padding = new Thickness(10d, 12d, 10d, 20d);
            progressTextView.BackgroundColor = (Color)FindResource("SolvonixWhite");
            AutomationProperties.SetIsInAccessibleTree(progressTextView, true);
            progressTextView.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Include);
            progressTextView.SetBinding(SemanticEffect.DescriptionProperty, "PalsRewardsProgressText");

            progressTextRow.Spacing = 3d;
            progressTextRow.Orientation = StackOrientation.Horizontal;

            progressLeftLabel.SetBinding(Label.TextProperty, "PalsRewardsProgressTextLeft");
            progressLeftLabel.Style = (Style)FindResource("LabelCircularBoldSize16Style");
            progressTextRow.Children.Add(progressLeftLabel);

            progressRightLabel.SetBinding(Label.TextProperty, "PalsRewardsProgressTextRight");
            progressRightLabel.Style = (Style)FindResource("LabelSize14Style");
            progressTextRow.Children.Add(progressRightLabel);
            progressTextView.Children.Add(progressTextRow);

            progressBarContainer.AutomationId = "linearLayout1";
            progressBarContainer.Margin = new Thickness(0d, 0d, 0d, 7d);
            progressBarContainer.SetValue(RoundCornersEffect.CornerRadiusProperty, 10);
            progressBarContainer.BackgroundColor = (Color)FindResource("Steel");
            progressBarContainer.HeightRequest = 18d;
            progressBarContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            progressBarContainer.VerticalOptions = LayoutOptions.FillAndExpand;
            AutomationProperties.SetIsInAccessibleTree(progressBarContainer, true);
            progressBarContainer.SetBinding(SemanticEffect.DescriptionProperty, "ProgressAccessibilityText");

            progressBar.AutomationId = "profile_completeness_progress_bar";
            progressBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            progressBar.SetBinding(ProgressBar.ProgressProperty, "CompletionPct");
            progressBar.HeightRequest = 3d;
            progressBar.ProgressColor = (Color)FindResource("SolvonixNavy");
            progressBar.BackgroundColor = (Color)FindResource("Steel");
            progressBar.ScaleY = 10d;
            AutomationProperties.SetIsInAccessibleTree(progressBar, false);
            progressBarContainer.Children.Add(progressBar);
            progressTextView.Children.Add(progressBarContainer);

            progressOrderView.Content = progressTextView;
            summarySection.Children.Add(progressOrderView);
            mainLayout.Children.Add(summarySection);

            BindableLayout.SetItemTemplateSelector(offersLayout, dateTemplateSelector);
            offersLayout.SetBinding(BindableLayout.ItemsSourceProperty, "PalsOffers");
            offersLayout.Spacing = 1d;

            emptyOffersGrid.HeightRequest = 60d;
            emptyOffersLabel.HorizontalTextAlignment = TextAlignment.Center;
            emptyOffersLabel.VerticalTextAlignment = TextAlignment.Center;
            emptyOffersLabel.Style = (Style)FindResource("Body1");
            emptyOffersLabel.TextColor = (Color)FindResource("SolvonixDarkGray");
            emptyOffersLabel.Text = AppResources.NoRewardsAvailableText;
            emptyOffersGrid.Children.Add(emptyOffersLabel);
            BindableLayout.SetEmptyView(offersLayout, emptyOffersGrid);
            mainLayout.Children.Add(offersLayout);

            perksHeaderLabel.Margin = new Thickness(10d, 30d, 0d, 4d);
            perksHeaderLabel.AutomationId = "palsPerksHeader";
            perksHeaderLabel.Text = AppResources.PerksText;
            perksHeaderLabel.TextColor = (Color)FindResource("SolvonixCharcoal");
            perksHeaderLabel.Style = (Style)FindResource("Body1Bold");
            AutomationProperties.SetIsInAccessibleTree(perksHeaderLabel, true);
            perksHeaderLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeaderText);
            mainLayout.Children.Add(perksHeaderLabel);

            perksMessageLabel.Margin = new Thickness(10d, 0d, 0d, 4d);
            perksMessageLabel.AutomationId = "palsPerksMessage";
            perksMessageLabel.SetBinding(Label.TextProperty, "PalsPerksMessage");
            perksMessageLabel.TextColor = (Color)FindResource("SolvonixCharcoal");
            perksMessageLabel.Style = (Style)FindResource("Body3");
            AutomationProperties.SetIsInAccessibleTree(perksMessageLabel, true);
            mainLayout.Children.Add(perksMessageLabel);

            perksLayout.Spacing = 0d;
            perksLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            perksLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Perks");
            BindableLayout.SetItemTemplate(perksLayout, new DataTemplate(LoadPerkTemplate));
            mainLayout.Children.Add(perksLayout);

            scrollView.Content = mainLayout;
            refreshView.Content = scrollView;
            templatedContentView.Content = refreshView;
            Content = templatedContentView;
        }

        private static object FindResource(string key)
        {
            // A missing key yields null, so a (Color) cast throws while a (Style) cast leaves no
            // style.
            return Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
        }
    }
}
