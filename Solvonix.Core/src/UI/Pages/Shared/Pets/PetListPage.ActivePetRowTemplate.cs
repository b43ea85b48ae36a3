/*
 * Builds, in code, a data template for a pet row: a two-column grid with the pet's avatar and
 * name, bound to a PetListDisplayModel item. Tapping the row runs the page view model's navigation
 * command with that item. Colours and styles are looked up first in the page's own resources, then
 * in the application's.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        public PetListPage()
        {
            InitializeComponent();
        }

        private DataTemplate CreatePetItemTemplate()
        {
            // The factory runs once for each row created, so every row gets its own grid, gesture
            // recognizer and child views.
            return new DataTemplate(() =>
            {
                var petCell = new Grid
                {
                    RowSpacing = 0,
                    Margin = new Thickness(0, 0, 0, -5),
                    HeightRequest = 55,
                    AutomationId = "activePetCell",
                    BackgroundColor = (Color)FindTemplateResource("SolvonixWhite"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    ColumnSpacing = 30,
                    Padding = new Thickness(10, 15)
                };
                // The screen-reader description comes from each item, while the action hint is the
                // same fixed text for every row.
                petCell.SetBinding(SemanticEffect.DescriptionProperty, nameof(PetListDisplayModel.AccessibilityText));
                petCell.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);

                var tapGesture = new TapGestureRecognizer();
                // The binding source is the page itself, not the row's BindingContext, so the
                // command is read from the page's Model property; the "." path then passes the
                // row's own item as the parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.NavigateToPetDetailAsyncCommand", source: this));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                petCell.GestureRecognizers.Add(tapGesture);

                var avatar = new PetAvatarView
                {
                    Margin = new Thickness(15, 0, 0, 0),
                    CustomStyle = (Style)FindTemplateResource("PetFrameMedium"),
                    CustomHeightRequest = 48,
                    CustomWidthRequest = 48
                };
                // The avatar is left out of the accessibility tree, leaving the grid's description
                // as the row's spoken text.
                AutomationProperties.SetIsInAccessibleTree(avatar, false);
                Grid.SetColumn(avatar, 0);
                avatar.SetValue(PetAvatarView.ErrorPlaceholderImageNameProperty, "DefaultPetFallBackIcon");
                avatar.SetBinding(PetAvatarView.ImageUrlProperty, nameof(PetListDisplayModel.ImageUrl));
                petCell.Children.Add(avatar);

                var nameLabel = new Label
                {
                    TextColor = (Color)FindTemplateResource("SolvonixNavy"),
                    Style = (Style)FindTemplateResource("LabelCircularBoldSize18Style"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    AutomationId = "PetNameLabelDisplay"
                };
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, nameof(PetListDisplayModel.Name));
                petCell.Children.Add(nameLabel);

                return petCell;
            });
        }

        /// <summary>
        /// Page resources take precedence over application resources with the same key. If neither
        /// holds the key, the application dictionary's indexer throws. A value of the wrong type
        /// makes the caller's cast fail.
        /// </summary>
        private object FindTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
