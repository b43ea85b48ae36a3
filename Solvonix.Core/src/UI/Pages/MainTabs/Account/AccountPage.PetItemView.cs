/*
 * Builds in code the tile for one pet item: a fixed-size vertical stack holding an avatar and a
 * one-line name, bound to a PetListDisplayModel. Screen readers treat the tile as a single element
 * whose description comes from the item. Tapping it runs the page view model's detail command with
 * the pet's Id. Styles and colors are looked up in the page's resources first, then in the
 * application's.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("UI/Pages/MainTabs/Account/AccountPage.xaml")]
    public partial class AccountPage : BaseAppPage<AccountPageViewModel>
    {
        private View CreatePetItemView()
        {
            var container = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                WidthRequest = 64,
                HeightRequest = 90,
                Spacing = 0,
                Padding = new Thickness(0, 2, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            // Including the container while excluding the avatar and the label makes the whole
            // tile one accessibility element, so it is announced once rather than child by child.
            container.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Include);
            container.SetBinding(SemanticEffect.DescriptionProperty, nameof(PetListDisplayModel.AccessibilityText));
            container.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);

            var tapGesture = new TapGestureRecognizer();
            // The tile's binding context is the pet item, so the command is found by walking up to
            // the nearest ancestor whose binding context is an AccountPageViewModel; a plain path
            // would look for the command on the item.
            tapGesture.SetBinding(
                TapGestureRecognizer.CommandProperty,
                new Binding(
                    "SelectPetDetailCommand",
                    source: new RelativeBindingSource(
                        RelativeBindingSourceMode.FindAncestorBindingContext,
                        typeof(AccountPageViewModel))));
            // The pet's Id is passed to the command as its parameter, so the command knows which
            // pet was tapped.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(PetListDisplayModel.Id));
            container.GestureRecognizers.Add(tapGesture);

            var avatar = new PetAvatarView
            {
                CustomHeightRequest = 56,
                CustomWidthRequest = 56,
                HorizontalOptions = LayoutOptions.Center,
                CustomStyle = (Style)FindResource("PetFrameSmall")
            };
            avatar.SetBinding(PetAvatarView.ErrorPlaceholderImageNameProperty, nameof(PetListDisplayModel.DefaultPlaceHolderImage));
            avatar.SetBinding(PetAvatarView.ImageUrlProperty, nameof(PetListDisplayModel.ImageUrl));
            avatar.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
            container.Children.Add(avatar);

            // One line with tail truncation keeps a long name inside the 64-unit-wide tile.
            var nameLabel = new Label
            {
                AutomationId = "petNameDisplay",
                Margin = new Thickness(0, 5, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = (Color)FindResource("SolvonixCharcoal"),
                Style = (Style)FindResource("Caption1")
            };
            nameLabel.SetBinding(Label.TextProperty, nameof(PetListDisplayModel.Name));
            nameLabel.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
            container.Children.Add(nameLabel);

            return container;
        }

        /// <summary>
        /// Page resources win over application resources with the same key; null comes back when
        /// neither has it, so casts to a value type such as Color need the key to exist.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // The null-conditional covers the case where no Application is running.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
