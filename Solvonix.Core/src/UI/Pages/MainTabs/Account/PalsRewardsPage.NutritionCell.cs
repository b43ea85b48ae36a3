/*
 * Builds the tappable rewards cell for this page in code and returns it wrapped in a
 * SemanticOrderView. The cell is a white vertical stack holding a limited-time badge, a two-by-two
 * grid (perk icon, title, reward-count badge, punch text and unlock button in row 0, progress
 * image in row 1, arrow spanning both rows on the right), a sub copy label and a divider. Every
 * changing value comes from path bindings, so the cell shows data only once a binding context with
 * those properties reaches the returned view. Styles, colors and converters are looked up by key
 * through FindResource, and PlatformValue picks iOS or Android values when the cell is built. Icon
 * sources come from CreateSvgSourceBinding, which passes a fixed icon name through a converter;
 * CreatePerkIconTrigger uses it so the perk icon follows RewardsImageName.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    /// <summary>
    /// Pals rewards xaml
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage : BaseAppPage<Entities.PageModels.MainTabs.Account.PalsRewardsPageViewModel>
    {
        public PalsRewardsPage()
        {
            // Loads the compiled XAML, which fills the page-level Resources that FindResource
            // checks before falling back to application resources.
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new, independent view tree on each call and keeps no state on the page. Each
        /// binding is a path into the inherited binding context. A missing property or resource key
        /// leaves that value at its default instead of throwing. The exception is a resource stored
        /// under a key with a different type, which fails in the cast inside FindResource.
        /// </summary>
        private View CreatePalsNutritionCell()
        {
            var orderView = new SemanticOrderView { StyleId = "PalsNutritionOrderView" };

            var nutritionView = new StackLayout
            {
                StyleId = "PalsNutritionView",
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = FindResource<Color>("SolvonixWhite")
            };
            // The whole cell is one accessibility element. Its spoken description comes from
            // PalsPerksAccessibilityText, and a tap anywhere on it runs the ShowFeature command
            // with the Rewards value as its parameter.
            AutomationProperties.SetIsInAccessibleTree(nutritionView, true);
            nutritionView.SetBinding(SemanticEffect.DescriptionProperty, "PalsPerksAccessibilityText");
            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Rewards");
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "ShowFeature");
            nutritionView.GestureRecognizers.Add(tapGesture);

            var limitedTimeLabel = new Label
            {
                Text = AppResources.LimitedTimeOnlyText,
                Style = FindResource<Style>("Caption2"),
                TextColor = FindResource<Color>("SolvonixBlack"),
                TextTransform = TextTransform.Uppercase,
                AutomationId = "limitedTimeOnlyDisplay"
            };
            // The label joins the accessibility tree only while IsLimitedTimeOnly is true, the
            // same flag that shows its frame, so a hidden badge is never announced.
            limitedTimeLabel.SetBinding(AutomationProperties.IsInAccessibleTreeProperty, "IsLimitedTimeOnly");

            var limitedTimeFrame = new Frame
            {
                Padding = new Thickness(7, 5),
                HasShadow = false,
                BackgroundColor = FindResource<Color>("Color76"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(19, 15, 0, 0),
                Content = limitedTimeLabel
            };
            limitedTimeFrame.SetBinding(VisualElement.IsVisibleProperty, "IsLimitedTimeOnly");
            // Rounds the corners through the attached RoundCornersEffect property with a radius of
            // 4, not through the Frame's own CornerRadius.
            limitedTimeFrame.SetValue(RoundCornersEffect.CornerRadiusProperty, 4);
            nutritionView.Children.Add(limitedTimeFrame);

            // The right margin of -10 lets this row extend 10 units past the cell's right edge.
            // The bottom margin of 15 separates the row from the sub copy below.
            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, -10, 15),
                Padding = new Thickness(0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            // Column 0 is star-sized and takes whatever width the auto-sized column 1 (the 25-wide
            // arrow area) leaves. Row 0 holds the header and row 1 the progress image; both rows
            // size to their content.
            var perkGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            // The grid and most of its children are kept out of the accessibility tree, so screen
            // readers use the cell-level description and the perks-available label instead of
            // reading each piece.
            AutomationProperties.SetIsInAccessibleTree(perkGrid, false);

            var headerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 15, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Spacing = 0
            };
            Grid.SetRow(headerLayout, 0);
            Grid.SetColumn(headerLayout, 0);
            AutomationProperties.SetIsInAccessibleTree(headerLayout, false);

            var perkIcon = new SvgCachedImage
            {
                Margin = new Thickness(0, 3, 5, 0),
                WidthRequest = 36,
                HeightRequest = 36,
                HorizontalOptions = LayoutOptions.Center
            };
            AutomationProperties.SetIsInAccessibleTree(perkIcon, false);
            // Each trigger sets Source only while RewardsImageName equals its own name. If
            // RewardsImageName matches none of the three names, no setter applies and the icon has
            // no source.
            perkIcon.Triggers.Add(CreatePerkIconTrigger("SuppliesPerksIcon"));
            perkIcon.Triggers.Add(CreatePerkIconTrigger("FoodClubIcon"));
            perkIcon.Triggers.Add(CreatePerkIconTrigger("GroomingSpaClubIcon"));
            headerLayout.Children.Add(perkIcon);

            var detailsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Spacing = 10
            };
            AutomationProperties.SetIsInAccessibleTree(detailsLayout, false);

            var textLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };

            var titleLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(titleLayout, false);

            var nutritionCellTitle = new Label
            {
                StyleId = "NutritionCellTitle",
                Style = FindResource<Style>("Body2BoldSpacing"),
                TextColor = FindResource<Color>("SolvonixCharcoal"),
                HorizontalOptions = LayoutOptions.Start,
                AutomationId = "nutritionCellTitle",
                CharacterSpacing = 2
            };
            nutritionCellTitle.SetBinding(Label.TextProperty, "Title");
            AutomationProperties.SetIsInAccessibleTree(nutritionCellTitle, false);
            titleLayout.Children.Add(nutritionCellTitle);

            // Margins of 5 and 3 space the badge between the title and the perks-available text.
            var badgeGrid = new Grid
            {
                Margin = new Thickness(5, 0, 3, 0),
                VerticalOptions = LayoutOptions.Center
            };
            // The badge circle image and the count label share this single-cell grid, both
            // centered, so the white count is drawn over the circle icon; the whole badge shows
            // only while ShowAvailableRewards is true.
            badgeGrid.SetBinding(VisualElement.IsVisibleProperty, "ShowAvailableRewards");
            AutomationProperties.SetIsInAccessibleTree(badgeGrid, false);

            var badgeImage = new SvgCachedImage
            {
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // The circle icon does not depend on the binding context, because the binding's source
            // is the fixed name passed to CreateSvgSourceBinding.
            badgeImage.SetBinding(CachedImage.SourceProperty, CreateSvgSourceBinding("RewardCircleIcon"));
            AutomationProperties.SetIsInAccessibleTree(badgeImage, false);
            badgeGrid.Children.Add(badgeImage);

            var badgeValue = new Label
            {
                AutomationId = "nutritionBadgeValue",
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Style = FindResource<Style>("Body2Bold"),
                TextColor = FindResource<Color>("SolvonixWhite")
            };
            badgeValue.SetBinding(Label.TextProperty, "RewardsAvailableValue");
            AutomationProperties.SetIsInAccessibleTree(badgeValue, false);
            badgeGrid.Children.Add(badgeValue);
            titleLayout.Children.Add(badgeGrid);

            var perksAvailableView = new Label
            {
                StyleId = "PerksAvailableView",
                AutomationId = "nutritionAvailableText",
                Style = FindResource<Style>("Body2Bold"),
                TextColor = FindResource<Color>("SolvonixNavy"),
                HorizontalTextAlignment = TextAlignment.Center
            };
            perksAvailableView.SetBinding(Label.TextProperty, "RewardsAvailableText");
            AutomationProperties.SetIsInAccessibleTree(perksAvailableView, true);
            // The spoken description mirrors the visible text. The hint adds the shared
            // link-action phrase from AppResources.
            perksAvailableView.SetBinding(SemanticEffect.DescriptionProperty, "RewardsAvailableText");
            perksAvailableView.SetValue(SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);
            titleLayout.Children.Add(perksAvailableView);
            textLayout.Children.Add(titleLayout);

            var punchesLayout = new StackLayout
            {
                Margin = new Thickness(-3, 0, 0, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0
            };
            // The punch row shows only while IsSubCopyVisible is true. Inside it, the IsEnrolled
            // flag picks which labels appear.
            punchesLayout.SetBinding(VisualElement.IsVisibleProperty, "IsSubCopyVisible");
            AutomationProperties.SetIsInAccessibleTree(punchesLayout, false);

            var notEnrolledText = new Label
            {
                Margin = new Thickness(3, 0, 0, 0),
                Style = FindResource<Style>("Body3"),
                VerticalOptions = LayoutOptions.Center,
                MaxLines = 2
            };
            notEnrolledText.SetBinding(Label.TextProperty, "PunchesRemainingText");
            // When IsEnrolled is false, this label alone shows PunchesRemainingText through the
            // inverted converter. When it is true, this label hides and punchesValue and
            // punchesText show instead. Because of this, the text label bound to the same property
            // appears only once for a given flag value.
            notEnrolledText.SetBinding(VisualElement.IsVisibleProperty, "IsEnrolled", converter: FindResource<IValueConverter>("InvertedBoolConverter"));
            AutomationProperties.SetIsInAccessibleTree(notEnrolledText, false);
            punchesLayout.Children.Add(notEnrolledText);

            var punchesValue = new Label
            {
                Margin = new Thickness(3, 0, 0, 0),
                Style = FindResource<Style>("Body2Bold"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start
            };
            // Shown only for enrolled users, ahead of the remaining-punches text. For example, a
            // value label followed by the text label reads as a count and then its wording.
            punchesValue.SetBinding(Label.TextProperty, "PunchesRemainingValue");
            punchesValue.SetBinding(VisualElement.IsVisibleProperty, "IsEnrolled");
            AutomationProperties.SetIsInAccessibleTree(punchesValue, false);
            punchesLayout.Children.Add(punchesValue);

            var punchesText = new Label
            {
                Margin = new Thickness(3, 1, 0, 0),
                Style = FindResource<Style>("Body3"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                MaxLines = 2
            };
            punchesText.SetBinding(Label.TextProperty, "PunchesRemainingText");
            punchesText.SetBinding(VisualElement.IsVisibleProperty, "IsEnrolled");
            AutomationProperties.SetIsInAccessibleTree(punchesText, false);
            punchesLayout.Children.Add(punchesText);
            textLayout.Children.Add(punchesLayout);
            detailsLayout.Children.Add(textLayout);
            headerLayout.Children.Add(detailsLayout);

            // PlatformValue picks per-platform sizing: width 80 on iOS and 75 on Android, font
            // size 14 versus 13.5, and a 3-unit right margin only on Android.
            var unlockButton = new Button
            {
                Padding = new Thickness(0),
                HeightRequest = 32,
                WidthRequest = PlatformValue(80d, 75d),
                BackgroundColor = FindResource<Color>("SolvonixNavy"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                AutomationId = "unlockAction",
                CornerRadius = 17,
                Margin = PlatformValue(new Thickness(0, 0, 0, 0), new Thickness(0, 0, 3, 0)),
                TextColor = FindResource<Color>("SolvonixWhite"),
                FontSize = PlatformValue(14d, 13.5d),
                FontFamily = "CircularBold"
            };
            unlockButton.SetBinding(Button.TextProperty, "ButtonText");
            // Tapping the button runs ButtonTapped with the Rewards value. This is a separate
            // command from the cell-level ShowFeature tap.
            unlockButton.SetBinding(Button.CommandProperty, "ButtonTapped");
            unlockButton.SetBinding(Button.CommandParameterProperty, "Rewards");
            unlockButton.SetBinding(VisualElement.IsVisibleProperty, "ShowButton");
            // The button hint uses the shared button-action phrase on iOS and an empty string on
            // Android.
            unlockButton.SetValue(SemanticEffect.HintProperty, PlatformValue(AppResources.ButtonActionAccessibilityText, string.Empty));
            headerLayout.Children.Add(unlockButton);
            perkGrid.Children.Add(headerLayout);

            // Aspect.Fill stretches the image across the full column 0 width at a fixed height of
            // 18, without keeping its aspect ratio.
            var progressImage = new SvgCachedImage
            {
                AutomationId = "imgProgressBar",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(15, 5, 0, 0),
                Aspect = Aspect.Fill,
                HeightRequest = 18
            };
            Grid.SetColumn(progressImage, 0);
            Grid.SetRow(progressImage, 1);
            // The binding uses ProgressImageName directly as the image source with no converter,
            // unlike the icons, which go through StringToSvgImageUrlConverter.
            progressImage.SetBinding(CachedImage.SourceProperty, "ProgressImageName");
            AutomationProperties.SetIsInAccessibleTree(progressImage, false);
            perkGrid.Children.Add(progressImage);

            var arrowLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Spacing = 0,
                WidthRequest = 25,
                HeightRequest = 16,
                BackgroundColor = Color.Transparent
            };
            // The arrow occupies column 1 across both rows, so its vertically centered image sits
            // level with the middle of the header and progress rows together.
            Grid.SetRow(arrowLayout, 0);
            Grid.SetRowSpan(arrowLayout, 2);
            Grid.SetColumn(arrowLayout, 1);
            AutomationProperties.SetIsInAccessibleTree(arrowLayout, false);

            var arrowImage = new SvgCachedImage
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                WidthRequest = 9
            };
            // The arrow shows only while ShowButton is false and the unlock button only while it
            // is true, so the right side shows exactly one of the two.
            arrowImage.SetBinding(VisualElement.IsVisibleProperty, "ShowButton", converter: FindResource<IValueConverter>("InvertedBoolConverter"));
            arrowImage.SetBinding(CachedImage.SourceProperty, CreateSvgSourceBinding("ArrowForwardIcon"));
            AutomationProperties.SetIsInAccessibleTree(arrowImage, false);
            arrowLayout.Children.Add(arrowImage);
            perkGrid.Children.Add(arrowLayout);
            contentLayout.Children.Add(perkGrid);
            nutritionView.Children.Add(contentLayout);

            var subCopyLabel = new Label
            {
                Style = FindResource<Style>("Body3"),
                AutomationId = "bottomDescriptionDisplay",
                LineHeight = 1.3,
                Margin = new Thickness(19, 0, 19, 15)
            };
            subCopyLabel.SetBinding(Label.TextProperty, "SuppliesPerkSubCopyText");
            // Both the sub copy and the badge frame depend on IsLimitedTimeOnly, so they appear
            // and disappear together.
            subCopyLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLimitedTimeOnly");
            subCopyLabel.SetBinding(SemanticEffect.DescriptionProperty, "SuppliesPerkSubCopyText");
            AutomationProperties.SetIsInAccessibleTree(subCopyLabel, true);
            nutritionView.Children.Add(subCopyLabel);

            // The 8-unit Chalk bar at the bottom of the cell separates it from whatever follows.
            var divider = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 8,
                BackgroundColor = FindResource<Color>("Chalk")
            };
            AutomationProperties.SetIsInAccessibleTree(divider, false);
            nutritionView.Children.Add(divider);

            // No reading order is set on the SemanticOrderView here. It only wraps the cell.
            orderView.Content = nutritionView;
            return orderView;
        }

        /// <summary>
        /// For example, when RewardsImageName is "FoodClubIcon", only the trigger built with that
        /// name matches. Its setter applies a binding that converts the literal "FoodClubIcon" into
        /// an SVG source. Because the setter's value is a Binding, the setter applies the binding
        /// rather than storing it as a fixed object.
        /// </summary>
        private DataTrigger CreatePerkIconTrigger(string iconName)
        {
            var trigger = new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("RewardsImageName"),
                Value = iconName
            };
            trigger.Setters.Add(new Setter
            {
                Property = CachedImage.SourceProperty,
                Value = CreateSvgSourceBinding(iconName)
            });
            return trigger;
        }

        private Binding CreateSvgSourceBinding(string iconName)
        {
            // The path "." with source iconName binds to the string itself, ignoring the binding
            // context. If the converter key is not found, FindResource returns null, and the raw
            // name reaches the Source property unconverted.
            return new Binding(".", converter: FindResource<IValueConverter>("StringToSvgImageUrlConverter"), source: iconName);
        }

        private T FindResource<T>(string key)
        {
            // Page resources are checked first, so a page-level key overrides an application-level
            // key with the same name. Application.Current must be non-null whenever the page
            // lookup misses.
            if (Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
            {
                // A stored value of another type throws InvalidCastException here. If the key is
                // found in neither place, the method returns default(T), which is null for styles
                // and converters.
                return (T)value;
            }

            return default;
        }

        private static T PlatformValue<T>(T iOS, T android)
        {
            // Any platform other than Android gets the iOS value, not only iOS itself.
            return Device.RuntimePlatform == Device.Android ? android : iOS;
        }
    }
}
