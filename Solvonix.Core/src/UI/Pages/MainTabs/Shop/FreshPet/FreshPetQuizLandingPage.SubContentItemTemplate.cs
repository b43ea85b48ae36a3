/*
 * Builds in code the item template for the landing page's sub-content. Each item becomes a
 * vertical stack of a header, an optional image, a nested list of steps, body copy and a
 * get-started button, all bound to the item's own properties. Colors, styles and converters come
 * from GetResource, which looks in the page's resources before the application's. The button alone
 * takes its command from FreshPetSubContentGrid's binding context, so that element must exist
 * before the template is used. CreateStepItemTemplate supplies the layout for each step.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        private DataTemplate CreateSubContentItemTemplate()
        {
            // The factory runs once for each item, so every item gets its own new set of views and
            // bindings.
            return new DataTemplate(() =>
            {
                // The children have no spacing between them, so their top margins set the gaps: 16
                // for the header, image and steps, 8 for the body copy and 24 for the button. The
                // padding adds 16 at the sides and bottom.
                var container = new StackLayout
                {
                    AutomationId = "freshPetSubContentItem",
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Spacing = 0d,
                    Padding = new Thickness(16d, 0d, 16d, 16d)
                };

                var headerLabel = new Label
                {
                    AutomationId = "freshPetQuizSubContentHeaderLabel"
                };
                headerLabel.SetBinding(Label.TextProperty, new Binding("PrimaryHeader"));
                headerLabel.TextColor = GetResource<Color>("SolvonixNavy");
                headerLabel.Style = GetResource<Style>("Headline3");
                headerLabel.HorizontalTextAlignment = TextAlignment.Start;
                headerLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                headerLabel.VerticalOptions = LayoutOptions.Start;
                headerLabel.Margin = new Thickness(0d, 16d, 0d, 0d);
                container.Children.Add(headerLabel);

                var image = new SvgCachedImage
                {
                    AutomationId = "freshPetQuizSubContentImage"
                };
                // The image is left out of the accessibility tree, so screen readers skip it.
                AutomationProperties.SetIsInAccessibleTree(image, false);
                image.SetBinding(CachedImage.SourceProperty, new Binding("ImageUrl"));
                // The image's visibility comes from ImageUrl, passed through a converter resource.
                // The fixed 216-unit height only takes up space when that converter returns true.
                image.SetBinding(VisualElement.IsVisibleProperty, new Binding("ImageUrl", converter: GetResource<IValueConverter>("EmptyStringToBoolConverter")));
                image.Aspect = Aspect.AspectFill;
                image.BackgroundColor = Color.White;
                image.HorizontalOptions = LayoutOptions.FillAndExpand;
                image.VerticalOptions = LayoutOptions.Start;
                image.HeightRequest = 216d;
                image.Margin = new Thickness(0d, 16d, 0d, 0d);
                container.Children.Add(image);

                var stepsLayout = new StackLayout();
                // BindableLayout adds one child for each element of Steps, built from
                // CreateStepItemTemplate, with 16 units between steps.
                stepsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Steps"));
                stepsLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                stepsLayout.Spacing = 16d;
                stepsLayout.Margin = new Thickness(0d, 16d, 0d, 0d);
                BindableLayout.SetItemTemplate(stepsLayout, CreateStepItemTemplate());
                container.Children.Add(stepsLayout);

                var bodyCopyLabel = new Label
                {
                    AutomationId = "freshPetQuizSubContentBodyCopyLabel"
                };
                bodyCopyLabel.SetBinding(Label.TextProperty, new Binding("PrimaryBodyCopy"));
                bodyCopyLabel.TextColor = GetResource<Color>("SolvonixNavy");
                bodyCopyLabel.Style = GetResource<Style>("Body2");
                bodyCopyLabel.LineHeight = 1.4;
                bodyCopyLabel.HorizontalTextAlignment = TextAlignment.Start;
                bodyCopyLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                bodyCopyLabel.VerticalOptions = LayoutOptions.Start;
                bodyCopyLabel.Margin = new Thickness(0d, 8d, 0d, 0d);
                container.Children.Add(bodyCopyLabel);

                var getStartedButton = new Button
                {
                    AutomationId = "freshPetQuizGetStartedButton"
                };
                AutomationProperties.SetIsInAccessibleTree(getStartedButton, true);
                // The path is resolved against the grid's current BindingContext, not the item's,
                // so every item's button runs the same page-level command.
                getStartedButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.StartFreshPetQuiz", source: FreshPetSubContentGrid));
                // The inverted converter shows the button only when the item's HideButton is
                // false.
                getStartedButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HideButton", converter: GetResource<IValueConverter>("InvertedBoolConverter")));
                getStartedButton.SetBinding(Button.TextProperty, new Binding("PrimaryButtonText"));
                getStartedButton.Style = GetResource<Style>("PrimaryBlueRoundedButtonStyle");
                getStartedButton.HorizontalOptions = LayoutOptions.FillAndExpand;
                getStartedButton.VerticalOptions = LayoutOptions.Start;
                getStartedButton.Margin = new Thickness(0d, 24d, 0d, 0d);
                container.Children.Add(getStartedButton);

                return container;
            });
        }

        /// <summary>
        /// Looks up a key in the page's Resources, then in the application's. If neither has it,
        /// this returns default(T): null for Style or IValueConverter, and a default Color value. A
        /// found value of the wrong type makes the cast throw InvalidCastException.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            // This check lets the lookup run when no Application exists and just fall through to
            // the default.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return (T)value;
            return default(T);
        }
    }
}
