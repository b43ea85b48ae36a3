/*
 * Builds the Xamarin.Forms template that displays each quiz step as a bordered white card holding
 * an image, a bold title and a body text. Each card's parts are bound to a FreshPetStep's
 * ImageUrl, StepTitle and StepBody. Colors and styles are looked up by key through
 * FindStaticResource, which checks the page's own resources before the application's. The lookups
 * run inside the template factory, so they happen each time a card is built rather than once when
 * the template is created.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        public FreshPetQuizLandingPage()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// The factory lambda runs once per realized item, so every step gets its own controls, and
        /// the bindings resolve against that item's BindingContext.
        /// </summary>
        private DataTemplate CreateStepTemplate()
        {
            return new DataTemplate(() =>
            {
                var stepImage = new SvgCachedImage
                {
                    AutomationId = "freshPetQuizSubContentStepImage",
                    Aspect = Aspect.AspectFill,
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    HeightRequest = 64d,
                    Margin = new Thickness(0d)
                };
                // Only the image is removed from the accessibility tree here; the enclosing frame
                // is added to it further down.
                AutomationProperties.SetIsInAccessibleTree(stepImage, false);
                // The binding paths come from nameof, so renaming a FreshPetStep property keeps
                // these paths in step at compile time.
                stepImage.SetBinding(SvgCachedImage.SourceProperty, nameof(FreshPetStep.ImageUrl));

                var stepTitleLabel = new Label
                {
                    AutomationId = "freshPetQuizSubContentStepTitleLabel",
                    TextColor = (Color)FindStaticResource("SolvonixNavy"),
                    Style = (Style)FindStaticResource("Body2Bold"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d)
                };
                stepTitleLabel.SetBinding(Label.TextProperty, nameof(FreshPetStep.StepTitle));

                var stepBodyLabel = new Label
                {
                    AutomationId = "freshPetQuizSubContentStepBodyLabel",
                    TextColor = (Color)FindStaticResource("SolvonixNavy"),
                    Style = (Style)FindStaticResource("Body2"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d)
                };
                stepBodyLabel.SetBinding(Label.TextProperty, nameof(FreshPetStep.StepBody));

                // Thickness(8d, 16d) gives 8 units of padding left and right and 16 units top and
                // bottom.
                var stepLayout = new StackLayout
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 8d,
                    Padding = new Thickness(8d, 16d)
                };
                stepLayout.Children.Add(stepImage);
                stepLayout.Children.Add(stepTitleLabel);
                stepLayout.Children.Add(stepBodyLabel);

                // The frame's own padding is zero, so all inner spacing comes from the stack
                // layout's padding.
                var stepFrame = new Frame
                {
                    BorderColor = (Color)FindStaticResource("SolvonixNavy"),
                    BackgroundColor = Color.White,
                    CornerRadius = 10f,
                    HasShadow = false,
                    Margin = new Thickness(0d),
                    Padding = new Thickness(0d),
                    Content = stepLayout
                };
                AutomationProperties.SetIsInAccessibleTree(stepFrame, true);

                return stepFrame;
            });
        }

        /// <summary>
        /// The results are cast to Color or Style at each call site, so each key must hold a value
        /// of the type its caller expects.
        /// </summary>
        private object FindStaticResource(string key)
        {
            // The null check covers a page that declares no resources; in that case the key is
            // looked up in the application dictionary alone.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        #endregion
    }
}
