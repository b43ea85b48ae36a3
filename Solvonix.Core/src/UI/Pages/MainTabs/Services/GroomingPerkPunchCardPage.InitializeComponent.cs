/*
 * Builds the punch card page's whole view tree in code and wires every control to the page's view
 * model through bindings rather than markup. InitializeComponent makes the page's Model its
 * binding context, sets a navigation title view, and stacks four sections into a three-row grid:
 * appointment buttons on top, the scrolling punch card area in the middle, a locked overlay
 * sharing that middle row, and a previous-rewards panel at the bottom. Each section builder
 * returns a view that already carries its grid row. All colors and styles come from
 * application-wide resources through GetResource, and screen-reader exposure is set per element
 * through SetSemanticInclusion.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
    public partial class GroomingPerkPunchCardPage : BaseAppPage<GroomingPerkPunchCardPageViewModel>
    {
        /// <summary>
        /// The binding context comes from the page's own Model property, so every relative path
        /// below, such as "Title" or "IsEnrolled", resolves against that model once it is set. The
        /// grid's rows are Auto, Star and Auto: the button block and rewards panel take only the
        /// height they need, and the middle row takes the rest. The grid itself is kept out of the
        /// accessibility tree, and individual children opt back in. Children go in at this order on
        /// purpose: the locked overlay is added after the punch card area in the same row, so it is
        /// drawn on top of it when visible.
        /// </summary>
        private void InitializeComponent()
        {
            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            BackgroundColor = GetResource<Color>("SolvonixWhite");

            var titleView = new NavigationTitleView { ShowLogo = false };
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, new Binding("Title"));
            NavigationPage.SetTitleView(this, titleView);

            var contentGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                BackgroundColor = GetResource<Color>("SolvonixNavy")
            };
            SetSemanticInclusion(contentGrid, SemanticInclusion.Exclude);

            contentGrid.Children.Add(CreateAppointmentButtons());
            contentGrid.Children.Add(CreatePunchCardArea());
            contentGrid.Children.Add(CreateLockedOverlay());
            contentGrid.Children.Add(CreatePreviousRewardsPanel());

            var templatedContentView = new TemplatedContentView { Content = contentGrid };
            Content = templatedContentView;
        }

        /// <summary>
        /// Builds the white header holding up to two appointment buttons, each shown or hidden by
        /// its own visibility flag.
        /// </summary>
        private View CreateAppointmentButtons()
        {
            var buttonsLayout = new StackLayout
            {
                Spacing = 10,
                Padding = new Thickness(25, 15),
                BackgroundColor = GetResource<Color>("SolvonixWhite")
            };
            Grid.SetRow(buttonsLayout, 0);
            // The radii run top-left, top-right, bottom-left, bottom-right, so only the bottom
            // corners round, by 25, where the header meets the navy grid.
            buttonsLayout.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(0, 0, 25, 25));

            var firstButton = new Button
            {
                AutomationId = "appointmentButton1Action",
                Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle"),
                FontSize = 16,
                HeightRequest = 48,
                CornerRadius = 24,
                HorizontalOptions = LayoutOptions.Center
            };
            firstButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsButton1Visible"));
            SetSemanticInclusion(firstButton, SemanticInclusion.Include);
            firstButton.SetBinding(Button.TextProperty, new Binding("Button1Text"));
            // Help text is only set on iOS; on other platforms it is cleared to null.
            AutomationProperties.SetHelpText(firstButton, Device.RuntimePlatform == Device.iOS ? AppResources.ButtonActionAccessibilityText : null);
            // Both buttons run the same command, and the bound action value passed as the command
            // parameter tells them apart.
            firstButton.SetBinding(Button.CommandProperty, new Binding("HandleAppointmentCommand"));
            firstButton.SetBinding(Button.CommandParameterProperty, new Binding("Button1Action"));
            buttonsLayout.Children.Add(firstButton);

            var secondButton = new Button
            {
                AutomationId = "appointmentButton2Action",
                Style = GetResource<Style>("ButtonWhiteSize16Style"),
                BorderWidth = 1,
                HeightRequest = 48,
                CornerRadius = 24,
                HorizontalOptions = LayoutOptions.Center
            };
            secondButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsButton2Visible"));
            SetSemanticInclusion(secondButton, SemanticInclusion.Include);
            secondButton.SetBinding(Button.TextProperty, new Binding("Button2Text"));
            AutomationProperties.SetHelpText(secondButton, Device.RuntimePlatform == Device.iOS ? AppResources.ButtonActionAccessibilityText : null);
            secondButton.SetBinding(Button.CommandProperty, new Binding("HandleAppointmentCommand"));
            secondButton.SetBinding(Button.CommandParameterProperty, new Binding("Button2Action"));
            buttonsLayout.Children.Add(secondButton);

            return buttonsLayout;
        }

        /// <summary>
        /// Builds the middle row: a pull-to-refresh wrapper around a scroll view holding the punch
        /// grid, the "find out why" link and the terms link. Pulling down runs RefreshCommand, and
        /// IsRefreshing drives the spinner.
        /// </summary>
        private View CreatePunchCardArea()
        {
            var refreshView = new RefreshView();
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            SetSemanticInclusion(refreshView, SemanticInclusion.Exclude);

            var scrollView = new ScrollView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            SetSemanticInclusion(scrollView, SemanticInclusion.Exclude);

            var scrollContent = new StackLayout { Spacing = 0 };
            SetSemanticInclusion(scrollContent, SemanticInclusion.Exclude);

            // Punches flow left to right and wrap onto new lines, starting from the top-left, so
            // the number per line depends on item width and screen width.
            var punchesLayout = new FlexLayout
            {
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Start,
                AlignItems = FlexAlignItems.Start,
                AlignContent = FlexAlignContent.Start,
                Wrap = FlexWrap.Wrap,
                Margin = new Thickness(30, 25, 30, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = GetResource<Color>("Transparent")
            };
            SetSemanticInclusion(punchesLayout, SemanticInclusion.Exclude);
            // One view per item in GroomingPerkPunchCardListItems is created from the template
            // built by CreatePunchCardItemTemplate.
            punchesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("GroomingPerkPunchCardListItems"));
            BindableLayout.SetItemTemplate(punchesLayout, CreatePunchCardItemTemplate());
            scrollContent.Children.Add(punchesLayout);

            var missingPunchesLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 15, 0, 0)
            };
            // The two labels inside are excluded, so a screen reader reads this block as one
            // element, and only while the member is enrolled. Its description joins both texts
            // with the format below; with texts A and B it reads "A, B".
            missingPunchesLayout.SetBinding(AutomationProperties.IsInAccessibleTreeProperty, new Binding("IsEnrolled"));
            missingPunchesLayout.SetBinding(SemanticEffect.SemanticInclusionProperty, new Binding("AccessibilityInclusionForEnrollStatus"));
            missingPunchesLayout.SetValue(SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);
            missingPunchesLayout.SetBinding(SemanticEffect.DescriptionProperty, new MultiBinding
            {
                StringFormat = "{0}, {1}",
                Bindings =
                {
                    new Binding(".", source: AppResources.NotSeeingAllYourPunchesText),
                    new Binding(".", source: AppResources.FindOutWhyText)
                }
            });

            var notSeeingPunchesLabel = new Label
            {
                AutomationId = "notSeeingPunchesDisplay",
                HorizontalOptions = LayoutOptions.Center,
                Style = GetResource<Style>("Caption1"),
                TextColor = GetResource<Color>("SolvonixWhite"),
                Text = AppResources.NotSeeingAllYourPunchesText
            };
            SetSemanticInclusion(notSeeingPunchesLabel, SemanticInclusion.Exclude);
            missingPunchesLayout.Children.Add(notSeeingPunchesLabel);

            var findOutWhyLabel = new Label
            {
                AutomationId = "findOutWhyDisplay",
                Style = GetResource<Style>("LabelCircularBoldSize12Style"),
                HorizontalOptions = LayoutOptions.Center,
                TextColor = GetResource<Color>("SolvonixWhite"),
                Text = AppResources.FindOutWhyText,
                TextDecorations = TextDecorations.Underline
            };
            SetSemanticInclusion(findOutWhyLabel, SemanticInclusion.Exclude);
            // Only the "find out why" label reacts to taps; the caption above it and the
            // surrounding layout do not.
            var findOutWhyTap = new TapGestureRecognizer();
            findOutWhyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("FindOutWhyClickCommand"));
            findOutWhyLabel.GestureRecognizers.Add(findOutWhyTap);
            missingPunchesLayout.Children.Add(findOutWhyLabel);

            scrollContent.Children.Add(missingPunchesLayout);

            var termsLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                TextDecorations = TextDecorations.Underline,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                TextColor = GetResource<Color>("SolvonixWhite"),
                Style = GetResource<Style>("LabelCircularBoldSize12Style"),
                Text = AppResources.TermsAndConditionsText
            };
            // The terms link leaves the accessibility tree while the member is not enrolled,
            // matching the block above.
            termsLabel.SetBinding(AutomationProperties.IsInAccessibleTreeProperty, new Binding("IsEnrolled"));
            termsLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.TermsAndConditionsText);
            termsLabel.SetValue(SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);
            var termsTap = new TapGestureRecognizer();
            termsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TermsAndConditionsClickCommand"));
            termsLabel.GestureRecognizers.Add(termsTap);
            scrollContent.Children.Add(termsLabel);

            scrollView.Content = scrollContent;
            refreshView.Content = scrollView;

            return refreshView;
        }

        /// <summary>
        /// Builds the overlay shown over the punch card area when the member is not enrolled, with
        /// a lock icon that starts enrollment.
        /// </summary>
        private View CreateLockedOverlay()
        {
            var lockedLayout = new StackLayout
            {
                Margin = new Thickness(0),
                BackgroundColor = GetResource<Color>("Color61")
            };
            Grid.SetRow(lockedLayout, 1);
            // Visibility is the enrollment flag passed through the converter registered as
            // InvertedBoolConverter. Because the overlay shares row 1 and was added later, it
            // hides the punch card beneath it.
            lockedLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEnrolled", converter: GetResource<IValueConverter>("InvertedBoolConverter")));
            SetSemanticInclusion(lockedLayout, SemanticInclusion.Exclude);

            var lockFrame = new Frame
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 120, 0, 5),
                HasShadow = false,
                BackgroundColor = Color.Transparent
            };
            // The frame, not the image, is the accessible element; its description joins the
            // unlock text and the punch card text as "A, B", while the image and label below are
            // excluded so nothing is read twice.
            SetSemanticInclusion(lockFrame, SemanticInclusion.Include);
            lockFrame.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            lockFrame.SetBinding(SemanticEffect.DescriptionProperty, new MultiBinding
            {
                StringFormat = "{0}, {1}",
                Bindings =
                {
                    new Binding(".", source: AppResources.TapToUnlockText),
                    new Binding(".", source: AppResources.YourPunchCardText)
                }
            });

            var lockImage = new SvgCachedImage { WidthRequest = 68 };
            SetSemanticInclusion(lockImage, SemanticInclusion.Exclude);
            // The path "." with a string source hands the literal icon key itself to the
            // converter, which turns it into the image source.
            lockImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"), source: "PunchCardLockIcon"));
            var enrollTap = new TapGestureRecognizer();
            // Only a tap on the lock image runs EnrollCommand; the label under it has no gesture.
            enrollTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EnrollCommand"));
            lockImage.GestureRecognizers.Add(enrollTap);
            lockFrame.Content = lockImage;
            lockedLayout.Children.Add(lockFrame);

            var unlockLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = GetResource<Color>("SolvonixWhite"),
                Style = GetResource<Style>("Body1Bold"),
                MaxLines = 2
            };
            SetSemanticInclusion(unlockLabel, SemanticInclusion.Exclude);
            // The newline span splits the text into two lines, and MaxLines 2 keeps it at that
            // height.
            var unlockText = new FormattedString();
            unlockText.Spans.Add(new Span { Text = AppResources.TapToUnlockText });
            unlockText.Spans.Add(new Span { Text = Environment.NewLine });
            unlockText.Spans.Add(new Span { Text = AppResources.YourPunchCardText });
            unlockLabel.FormattedText = unlockText;
            lockedLayout.Children.Add(unlockLabel);

            return lockedLayout;
        }

        /// <summary>
        /// Builds the bottom panel that opens previous rewards. It is shown only when
        /// HasPreviousCoupons is true, and a tap anywhere on it runs ShowPreviousRewardsCommand.
        /// </summary>
        private View CreatePreviousRewardsPanel()
        {
            var previousRewardsLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                BackgroundColor = GetResource<Color>("SolvonixWhite")
            };
            previousRewardsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPreviousCoupons"));
            Grid.SetRow(previousRewardsLayout, 2);
            // Only the top corners round, by 40, mirroring the header's rounded bottom.
            previousRewardsLayout.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(40, 40, 0, 0));
            SetSemanticInclusion(previousRewardsLayout, SemanticInclusion.Include);
            // The panel's spoken description is bound to the same text as its label, which is
            // excluded, so the text is read once, as part of the panel.
            previousRewardsLayout.SetBinding(SemanticEffect.DescriptionProperty, new Binding("PreviousRewardsText"));
            previousRewardsLayout.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
            var previousRewardsTap = new TapGestureRecognizer();
            previousRewardsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowPreviousRewardsCommand"));
            previousRewardsLayout.GestureRecognizers.Add(previousRewardsTap);

            var arrowImage = new SvgCachedImage { WidthRequest = 15 };
            SetSemanticInclusion(arrowImage, SemanticInclusion.Exclude);
            arrowImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"), source: "ArrowUpIcon"));
            previousRewardsLayout.Children.Add(arrowImage);

            var previousRewardsLabel = new Label
            {
                TextColor = GetResource<Color>("SolvonixNavy"),
                Margin = new Thickness(0, 0, 0, 10),
                Style = GetResource<Style>("Body2Bold"),
                HorizontalOptions = LayoutOptions.Center
            };
            previousRewardsLabel.SetBinding(Label.TextProperty, new Binding("PreviousRewardsText"));
            SetSemanticInclusion(previousRewardsLabel, SemanticInclusion.Exclude);
            previousRewardsLayout.Children.Add(previousRewardsLabel);

            return previousRewardsLayout;
        }

        /// <summary>
        /// Sets the Community Toolkit semantic inclusion attached property, which decides whether
        /// an element and its content are exposed to screen readers.
        /// </summary>
        private static void SetSemanticInclusion(BindableObject view, SemanticInclusion inclusion)
        {
            view.SetValue(SemanticEffect.SemanticInclusionProperty, inclusion);
        }

        /// <summary>
        /// Reads only the application-level resource dictionary, not resources on the page. A
        /// missing key makes the lookup fail instead of returning a default, and a stored value of
        /// another type makes the cast throw.
        /// </summary>
        private static T GetResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }
    }
}
