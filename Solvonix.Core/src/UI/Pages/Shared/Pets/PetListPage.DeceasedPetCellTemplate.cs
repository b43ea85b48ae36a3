/*
 * Builds the view for one row of the pet list in code: a two-column grid with an avatar and an
 * overlaid heart image on the left and the pet's name on the right. The paths "ImageUrl", "Name"
 * and "AccessibilityText" bind to the row's binding context, but the tap command binds to the
 * owning page's view model. Styles, colors and the converter are looked up in the page's resources
 * first, then in the application's. LoadDataTemplate returns a new grid on every call, so each row
 * gets its own tree of views.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        private sealed class PetCellTemplate
        {
            /// <summary>
            /// The owning page is both the binding source for the tap command and the first place
            /// FindResource looks.
            /// </summary>
            private readonly PetListPage page;

            internal PetCellTemplate(PetListPage page)
            {
                this.page = page;
            }

            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetBinding(SemanticEffect.DescriptionProperty, "AccessibilityText");
                grid.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);
                grid.HeightRequest = 55;
                // The negative bottom margin pulls each row 5 units up into the space of the next
                // one.
                grid.Margin = new Thickness(0, 0, 0, -5);
                grid.AutomationId = "deceasedPetCellGrid";
                grid.BackgroundColor = (Color)FindResource("SolvonixWhite");
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnSpacing = 30;
                grid.Padding = new Thickness(10, 15);

                var tapGesture = new TapGestureRecognizer();
                // Because the source is the page, "Model.…" resolves on the page's view model and
                // not on the pet item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.NavigateToPetDetailAsyncCommand", source: page));
                // The "." path passes the row's own binding context, the pet item, as the command
                // parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                grid.GestureRecognizers.Add(tapGesture);

                var avatarStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
                Grid.SetColumn(avatarStack, 0);

                var avatar = new PetAvatarView();
                // The avatar and the heart are left out of the accessibility tree, so the grid's
                // bound description speaks for the whole row.
                AutomationProperties.SetIsInAccessibleTree(avatar, false);
                avatar.Margin = new Thickness(15, 0, 0, 0);
                avatar.CustomStyle = (Style)FindResource("PetFrameMedium");
                avatar.CustomHeightRequest = 48;
                avatar.CustomWidthRequest = 48;
                avatar.SetValue(PetAvatarView.ErrorPlaceholderImageNameProperty, "DefaultPetFallBackIcon");
                avatar.SetBinding(PetAvatarView.ImageUrlProperty, "ImageUrl");
                avatarStack.Children.Add(avatar);

                var heartImage = new SvgCachedImage();
                // With a string as the source and the path ".", the converter gets that fixed
                // string, so this image is the same on every row.
                heartImage.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"), source: "BlueHearth"));
                heartImage.Aspect = Aspect.AspectFit;
                heartImage.HeightRequest = 19;
                heartImage.WidthRequest = 22;
                // The -70 left margin moves the heart back over the area of the avatar that comes
                // before it in the horizontal stack.
                heartImage.Margin = new Thickness(-70, 0, 0, 0);
                heartImage.HorizontalOptions = LayoutOptions.Center;
                heartImage.VerticalOptions = LayoutOptions.Center;
                heartImage.AutomationId = "heartImageDisplay";
                AutomationProperties.SetIsInAccessibleTree(heartImage, false);
                avatarStack.Children.Add(heartImage);

                grid.Children.Add(avatarStack);

                var nameLabel = new Label();
                nameLabel.Margin = new Thickness(40, 0, 0, 0);
                Grid.SetColumn(nameLabel, 1);
                nameLabel.TextColor = (Color)FindResource("SolvonixNavy");
                nameLabel.Style = (Style)FindResource("LabelCircularBoldSize18Style");
                nameLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                nameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                nameLabel.AutomationId = "petNameLabelDisplay";
                nameLabel.SetBinding(Label.TextProperty, "Name");
                grid.Children.Add(nameLabel);

                return grid;
            }

            private object FindResource(string key)
            {
                // The null-conditional check covers both a null page and a page with no resources,
                // and either case falls through to the application lookup.
                if (page?.Resources != null && page.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }

                return Application.Current.Resources[key];
            }
        }
    }
}
