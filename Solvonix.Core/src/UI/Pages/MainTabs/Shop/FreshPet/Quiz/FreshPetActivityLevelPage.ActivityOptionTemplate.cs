/*
 * Builds the item template for the activity-level quiz options in code. Each option shows its text
 * and hint on the left and a bound SVG image on the right. A transparent, rounded button lies over
 * the whole row and sends the option itself to the option's own selection command. Data triggers
 * on the option's IsSelected value switch the button border between a thick navy outline and a
 * thin steel one. Styles and colours are looked up by key, first in the page's resources and then
 * in the application's.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    public partial class FreshPetActivityLevelPage : BaseAppPage<FreshPetActivityLevelPageViewModel>
    {
        private DataTemplate CreateActivityOptionTemplate()
        {
            // The factory runs once for each item, so every option gets its own views, and the
            // bindings resolve against that item as the binding context.
            return new DataTemplate(() =>
            {
                var titleLabel = new Label
                {
                    Style = (Style)FindResource("Body1Bold"),
                    TextColor = (Color)FindResource("SolvonixBlack")
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(FreshPetSelectableQuestionOption.Text));

                var hintLabel = new Label
                {
                    Style = (Style)FindResource("Body2"),
                    TextColor = (Color)FindResource("SolvonixCharcoal")
                };
                hintLabel.SetBinding(Label.TextProperty, nameof(FreshPetSelectableQuestionOption.HintText));

                var textStack = new StackLayout
                {
                    Margin = new Thickness(12d, 16d),
                    Orientation = StackOrientation.Vertical
                };
                // Column 0 is the star column below, so the text gets whatever width is left after
                // the image column is sized to its content.
                Grid.SetColumn(textStack, 0);
                textStack.Children.Add(titleLabel);
                textStack.Children.Add(hintLabel);

                var optionImage = new SvgCachedImage
                {
                    Margin = new Thickness(0d, 0d, 16d, 0d),
                    Aspect = Aspect.AspectFill,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    WidthRequest = 75d,
                    HeightRequest = 85d
                };
                Grid.SetColumn(optionImage, 1);
                // The image column is Auto, so its width comes from this request: 75 wide plus the
                // 16 right margin.
                optionImage.SetBinding(CachedImage.SourceProperty, nameof(FreshPetSelectableQuestionOption.ImageUrl));

                var contentGrid = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d,
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,Auto"),
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
                    BackgroundColor = Color.Transparent
                };
                contentGrid.Children.Add(textStack);
                contentGrid.Children.Add(optionImage);

                var selectButton = new Button
                {
                    CornerRadius = 8,
                    BorderWidth = 1d,
                    BackgroundColor = Color.Transparent
                };
                // The command is bound on the item rather than the page's view model, and the "."
                // path passes the item itself as the parameter.
                selectButton.SetBinding(Button.CommandProperty, nameof(FreshPetSelectableQuestionOption.HandleSelection));
                selectButton.SetBinding(Button.CommandParameterProperty, ".");

                // The triggers come in true/false pairs, so the colour and width are reset when an
                // option is deselected, not only set when it is selected.
                var selectedColorTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding(nameof(FreshPetSelectableQuestionOption.IsSelected)),
                    Value = true
                };
                selectedColorTrigger.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = FindResource("SolvonixNavy") });
                selectButton.Triggers.Add(selectedColorTrigger);

                var unselectedColorTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding(nameof(FreshPetSelectableQuestionOption.IsSelected)),
                    Value = false
                };
                unselectedColorTrigger.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = FindResource("Steel") });
                selectButton.Triggers.Add(unselectedColorTrigger);

                var selectedWidthTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding(nameof(FreshPetSelectableQuestionOption.IsSelected)),
                    Value = true
                };
                selectedWidthTrigger.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 3d });
                selectButton.Triggers.Add(selectedWidthTrigger);

                var unselectedWidthTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding(nameof(FreshPetSelectableQuestionOption.IsSelected)),
                    Value = false
                };
                // This matches the button's initial BorderWidth of 1, so an unselected option
                // looks the same before and after the trigger applies.
                unselectedWidthTrigger.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 1d });
                selectButton.Triggers.Add(unselectedWidthTrigger);

                // The root grid has no row or column definitions, so both children share one cell.
                // The button is added last, so it draws on top and takes taps across the whole
                // row, while its transparent background lets the content show through.
                var root = new Grid
                {
                    Margin = new Thickness(0d)
                };
                root.Children.Add(contentGrid);
                root.Children.Add(selectButton);
                return root;
            });
        }

        /// <summary>
        /// The page's own dictionary is checked first, so a page-level key overrides an
        /// application-level key with the same name. The application lookup uses the indexer, which
        /// throws when the key is missing there as well.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
