/*
 * Builds the item template for the pet weight choices on the add-pet page. Each item is a
 * fixed-size stack holding an SVG image bound to the item's ImageLocation. Tapping anywhere on the
 * stack runs the page model's ChangeSliderCommand, with the tapped item as its parameter.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPetPage : BaseAppPage<AddPetPageViewModel>
    {
        private DataTemplate CreatePetWeightItemTemplate()
        {
            // The factory runs once per realized item, so each item gets its own container,
            // recognizer and image.
            return new DataTemplate(() =>
            {
                var container = new StackLayout
                {
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 70,
                    WidthRequest = 50,
                    VerticalOptions = LayoutOptions.End
                };

                var tapGesture = new TapGestureRecognizer();
                // The source is the page, not the item, so the path resolves against the page's
                // Model property.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.ChangeSliderCommand", source: this));
                // "." passes the recognizer's inherited binding context, which is the item itself.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                container.GestureRecognizers.Add(tapGesture);

                var weightImage = new SvgCachedImage
                {
                    HeightRequest = 50,
                    WidthRequest = 50,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.End
                };
                // Screen readers skip this image.
                weightImage.SetValue(SemanticEffect.SemanticInclusionProperty, Xamarin.CommunityToolkit.Effects.Semantic.SemanticInclusion.Exclude);
                weightImage.SetBinding(CachedImage.SourceProperty, new Binding(nameof(PetWeightSelectionDisplayModel.ImageLocation)));
                container.Children.Add(weightImage);

                return container;
            });
        }
    }
}
