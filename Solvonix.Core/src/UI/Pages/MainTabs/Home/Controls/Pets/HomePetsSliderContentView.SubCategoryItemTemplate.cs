/*
 * Builds one sub-category cell for the pets home slider entirely in code: a four-row grid with a
 * round thumbnail, an outline ring, a repeat-delivery icon, an alert badge, a name view and a
 * rotated selection marker. Most appearance comes from bindings on the item's
 * CompleteCareSubCategory, BadgeCount and AlertBadgeCountString. Data triggers swap padding,
 * corner radius, aspect and image source when IsDashboard is false or the thumbnail URL is empty.
 * A Selected visual state shows the marker through a name scope on the grid. Colors, styles and
 * converters are fetched by key through GetResource.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSliderContentView : ContentView
    {
        public HomePetsSliderContentView()
        {
            InitializeComponent();
        }

        private sealed partial class SubCategoryItemTemplate
        {
            /// <summary>
            /// Each call creates a new control tree and name scope, so cells never share controls
            /// or named elements.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Created first because it has to be registered under "SelectedIndicator" before
                // the visual state setters that target that name are attached; its layout is set
                // near the end.
                var selectedIndicator = new BoxView();

                var grid = new Grid
                {
                    RowSpacing = 0d
                };

                // Setters with a TargetName look up their target in the name scope of the element
                // owning the visual state groups. Without this registration, the Normal and
                // Selected setters would find no element to change.
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);
                ((INameScope)nameScope).RegisterName("SelectedIndicator", selectedIndicator);
                // Uses the registered name as StyleId only when no StyleId was assigned yet.
                if (selectedIndicator.StyleId == null)
                    selectedIndicator.StyleId = "SelectedIndicator";

                // Row heights: 64 fits the 64x64 thumbnail layers, 25 holds the name, the star row
                // absorbs leftover height and stays empty, and 20 holds the selection marker.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });

                // The marker is hidden in Normal and shown in Selected, so its visibility depends
                // only on which of these two states the grid is in.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter
                {
                    TargetName = "SelectedIndicator",
                    Property = VisualElement.IsVisibleProperty,
                    Value = false
                });
                commonStates.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter
                {
                    TargetName = "SelectedIndicator",
                    Property = VisualElement.IsVisibleProperty,
                    Value = true
                });
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(grid).Add(commonStates);

                // Thumbnail frame
                var imageFrame = new CustomFrame
                {
                    HeightRequest = 64d,
                    WidthRequest = 64d,
                    Margin = new Thickness(10d, 0d),
                    CornerRadius = 32f,
                    HasShadow = false,
                    BorderColor = Color.Transparent,
                    InputTransparent = true,
                    Padding = new Thickness(1d),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                Grid.SetRow(imageFrame, 0);
                // Same converter and path as the image background below, so the frame and the
                // image always show the same background color.
                imageFrame.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("CompleteCareSubCategory.ThumbnailHasBackground",
                        converter: GetResource<IValueConverter>("SubCategoryColorConverter")));

                // Applies only while IsDashboard matches False. Padding grows from 1 to 14,
                // shrinking the image area from 62 (64 - 2*1) to 36 (64 - 2*14) units.
                var framePaddingTrigger = new DataTrigger(typeof(Frame))
                {
                    Binding = new Binding("CompleteCareSubCategory.IsDashboard"),
                    Value = "False"
                };
                framePaddingTrigger.Setters.Add(new Setter
                {
                    Property = Layout.PaddingProperty,
                    Value = new Thickness(14d)
                });
                imageFrame.Triggers.Add(framePaddingTrigger);

                var subCategoryImage = new SvgCachedImage
                {
                    AutomationId = "subCategoryImage",
                    Aspect = Aspect.AspectFill,
                    InputTransparent = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The thumbnail is kept out of the accessibility tree; the name view below is the
                // part that gets announced.
                AutomationProperties.SetIsInAccessibleTree(subCategoryImage, false);
                // 30 on the roughly 62-unit image gives a near-circle inside the frame's 32
                // radius; the trigger further down resets it to 0 for non-dashboard items.
                subCategoryImage.SetValue(RoundCornersEffect.CornerRadiusProperty, 30);
                // Path "." with a literal string as source passes the key "DefaultPetFallBackIcon"
                // itself to the converter, which produces the fallback image. The repeat-delivery
                // icon uses the same pattern.
                subCategoryImage.SetBinding(CachedImage.ErrorPlaceholderProperty,
                    new Binding(".",
                        converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"),
                        source: "DefaultPetFallBackIcon"));
                subCategoryImage.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("CompleteCareSubCategory.ThumbnailHasBackground",
                        converter: GetResource<IValueConverter>("SubCategoryColorConverter")));
                subCategoryImage.SetBinding(CachedImage.SourceProperty, "CompleteCareSubCategory.ThumbnailUrl");

                // Together with the padding trigger and the aspect trigger, non-dashboard items
                // show square, uncropped artwork (AspectFit) inside wide padding. Dashboard items
                // fill the circle with AspectFill.
                var cornerRadiusTrigger = new DataTrigger(typeof(SvgCachedImage))
                {
                    Binding = new Binding("CompleteCareSubCategory.IsDashboard"),
                    Value = "False"
                };
                cornerRadiusTrigger.Setters.Add(new Setter
                {
                    Property = RoundCornersEffect.CornerRadiusProperty,
                    Value = 0
                });
                subCategoryImage.Triggers.Add(cornerRadiusTrigger);

                var aspectTrigger = new DataTrigger(typeof(SvgCachedImage))
                {
                    Binding = new Binding("CompleteCareSubCategory.IsDashboard"),
                    Value = "False"
                };
                aspectTrigger.Setters.Add(new Setter
                {
                    Property = CachedImage.AspectProperty,
                    Value = Aspect.AspectFit
                });
                subCategoryImage.Triggers.Add(aspectTrigger);

                // TargetNullValue turns a null URL into "", so this single trigger covers both
                // null and empty URLs and sets the source to "NoImage".
                var noImageTrigger = new DataTrigger(typeof(SvgCachedImage))
                {
                    Binding = new Binding("CompleteCareSubCategory.ThumbnailUrl") { TargetNullValue = "" },
                    Value = ""
                };
                noImageTrigger.Setters.Add(new Setter
                {
                    Property = CachedImage.SourceProperty,
                    Value = "NoImage"
                });
                subCategoryImage.Triggers.Add(noImageTrigger);

                imageFrame.Content = subCategoryImage;
                grid.Children.Add(imageFrame);

                // Thumbnail outline
                var outline = new Ellipse
                {
                    HeightRequest = 64d,
                    WidthRequest = 64d,
                    Margin = new Thickness(10d, 0d),
                    InputTransparent = true,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(outline, 0);
                // Thickness depends only on ThumbnailHasBackground. Stroke and dash bind the whole
                // sub-category object, so those converters can read any of its properties.
                outline.SetBinding(Shape.StrokeThicknessProperty,
                    new Binding("CompleteCareSubCategory.ThumbnailHasBackground",
                        converter: GetResource<IValueConverter>("SubCategoryStrokeThicknessConverter")));
                outline.SetBinding(Shape.StrokeProperty,
                    new Binding("CompleteCareSubCategory",
                        converter: GetResource<IValueConverter>("SubCategoryBrushConverter")));
                outline.SetBinding(Shape.StrokeDashArrayProperty,
                    new Binding("CompleteCareSubCategory",
                        converter: GetResource<IValueConverter>("SubCategoryStrokeDashConverter")));
                grid.Children.Add(outline);

                // Repeat delivery icon
                var repeatDeliveryImage = new SvgCachedImage
                {
                    WidthRequest = 22d,
                    HeightRequest = 22d,
                    AutomationId = "subCategoryRdImage",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d, 0d, 5d, 0d)
                };
                Grid.SetRow(repeatDeliveryImage, 0);
                AutomationProperties.SetIsInAccessibleTree(repeatDeliveryImage, false);
                repeatDeliveryImage.SetBinding(VisualElement.IsVisibleProperty, "CompleteCareSubCategory.HasRepeatDelivery");
                repeatDeliveryImage.SetBinding(CachedImage.SourceProperty,
                    new Binding(".",
                        converter: GetResource<IValueConverter>("StringToSvgImageUrlConverter"),
                        source: "RepeatDeliveryCircleIcon"));
                grid.Children.Add(repeatDeliveryImage);

                // Alert badge
                var badgeContainer = new ContentView
                {
                    AutomationId = "badgeContainer",
                    HeightRequest = 20d,
                    WidthRequest = 20d,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d, 0d, 8d, 0d)
                };
                Grid.SetRow(badgeContainer, 0);
                AutomationProperties.SetIsInAccessibleTree(badgeContainer, false);
                // A radius of 10 on a 20x20 container makes the badge a circle.
                badgeContainer.SetValue(RoundCornersEffect.CornerRadiusProperty, 10);
                badgeContainer.BackgroundColor = GetResource<Color>("ErrorRed");

                // The badge is visible by default and hidden only while BadgeCount matches "0".
                var badgeVisibilityTrigger = new DataTrigger(typeof(ContentView))
                {
                    Binding = new Binding("BadgeCount"),
                    Value = "0"
                };
                badgeVisibilityTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.IsVisibleProperty,
                    Value = false
                });
                badgeContainer.Triggers.Add(badgeVisibilityTrigger);

                var badgeLabel = new Label
                {
                    AutomationId = "badgeLabel",
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.NoWrap,
                    Padding = new Thickness(0d),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The text comes from AlertBadgeCountString, while visibility follows BadgeCount,
                // so the two properties must stay consistent for a shown badge to have text.
                badgeLabel.SetBinding(Label.TextProperty, "AlertBadgeCountString");
                AutomationProperties.SetIsInAccessibleTree(badgeLabel, false);
                badgeLabel.TextColor = GetResource<Color>("SolvonixWhite");
                // TextColor is set directly, so it takes precedence over any text color the style
                // sets.
                badgeLabel.Style = GetResource<Style>("LabelSize11Style");

                badgeContainer.Content = badgeLabel;
                grid.Children.Add(badgeContainer);

                // Sub category name
                var subCategoryName = new HomePetsSubCatNameSemanticView();
                Grid.SetRow(subCategoryName, 1);
                grid.Children.Add(subCategoryName);

                // Selection marker
                selectedIndicator.BackgroundColor = GetResource<Color>("SolvonixWhite");
                Grid.SetRow(selectedIndicator, 3);
                selectedIndicator.WidthRequest = 15d;
                selectedIndicator.HorizontalOptions = LayoutOptions.Center;
                selectedIndicator.HeightRequest = 15d;
                selectedIndicator.Rotation = 45d;
                // Translation is applied after layout, so the diamond moves 12 units down without
                // changing the 20-unit row.
                selectedIndicator.TranslationY = 12d;
                // Added last, so it draws above every earlier child of the grid.
                grid.Children.Add(selectedIndicator);

                return grid;
            }

            /// <summary>
            /// Returns default(T) when there is no current Application, the key is missing, or the
            /// stored value is not a T. For converters and styles this means null, so a binding
            /// then runs without conversion and a label gets no style.
            /// </summary>
            private static T GetResource<T>(string key)
            {
                if (Application.Current != null
                    && Application.Current.Resources.TryGetValue(key, out var value)
                    && value is T typed)
                {
                    return typed;
                }

                return default(T);
            }
        }
    }
}
