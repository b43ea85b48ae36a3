/*
 * Builds the item template for the page's collection view in code. Each item becomes a grid with a
 * two-column row holding a circular 64x64 SVG image and a label, with a transparent bordered
 * button laid over that row. The image source, label text, help text and selection styling all
 * come from bindings on the item. The button sends the item itself to the item's HandleSelection
 * command, and assigning collectionView.ItemTemplate at the end is what puts the template into
 * use.
 */
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Quiz
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetSelectionPage : BaseAppPage<FreshPetSelectionPageViewModel>
    {
        void LoadDataTemplate()
        {
            // The factory lambda runs for each item the collection view realizes, so every row
            // gets its own controls and no control is shared between rows.
            var collectionViewItemTemplate = new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Margin = 0,
                };

                var svgCachedImage = new SvgCachedImage()
                {
                    Margin = new Thickness(16, 4, 0, 4),
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 64,
                    HeightRequest = 64,
                    Triggers = {
                new DataTrigger(typeof(SvgCachedImage))
                {
                    // TargetNullValue turns a null ImageUrl into "", so one trigger matching ""
                    // covers both null and empty URLs and swaps in the ShopUnselected image
                    // through the converter.
                    Binding = new Binding("Pet.ImageUrl") { TargetNullValue = "" },
                    Value = "",
                    Setters =
                    {
                        new Setter{ Property = SvgCachedImage.SourceProperty, Value = new Binding { Source = "ShopUnselected", Converter = FreshPetQuizPageResources.StringToSvgImageUrlConverter } }
                    }
                }
            },
                    Transformations =
                {
                    new CircleTransformation()
                }
                };

                // The same ShopUnselected image is the error placeholder, so a URL that fails to
                // load shows the same fallback as a missing one.
                svgCachedImage.SetBinding(SvgCachedImage.ErrorPlaceholderProperty, new Binding { Source = "ShopUnselected", Converter = FreshPetQuizPageResources.StringToSvgImageUrlConverter });
                // This binding supplies the image whenever ImageUrl holds a value; the trigger
                // above replaces it only while the value is null or empty.
                svgCachedImage.SetBinding(SvgCachedImage.SourceProperty, "Pet.ImageUrl");


                var titleLabel = new Label()
                {
                    Style = FreshPetQuizPageResources.Body1Bold,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,

                    Margin = new Thickness(8, 0, 0, 0),

                    Triggers =
                    {
                        new DataTrigger(typeof (Label))
                        {
                            // Selection state sets the weight: regular when IsSelected is false,
                            // bold when it is true.
                            Binding = new Binding("IsSelected"),
                            Value = "False",
                            Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.None } },
                        },

                        new DataTrigger(typeof (Label))
                        {
                            Binding = new Binding("IsSelected"),
                            Value = "True",
                            Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } },
                        }
                    }
                };

                titleLabel.SetBinding(AutomationProperties.HelpTextProperty, "AccessibilityHelpText");
                titleLabel.SetBinding(Label.TextProperty, "Text");
                // Column 1 is the star column, so the label takes the width left after the 72-unit
                // image column and the 8-unit spacing.
                Grid.SetColumn(titleLabel, 1);

                // The button has no text; it only draws the border and catches taps. Its
                // BorderWidth of 1 here applies until one of the triggers below sets a width.
                var button = new Button()
                {
                    CornerRadius = 8,
                    BorderWidth = 1,
                    BackgroundColor = Color.Transparent,
                    Triggers =
                    {
                        new DataTrigger(typeof (Button))
                        {
                            // Selected items get a navy border 3 units wide, and unselected ones
                            // get a steel border 1 unit wide. Colour and width are set by separate
                            // triggers on the same value.
                            Binding = new Binding("IsSelected"),
                            Value = "true",
                            Setters = { new Setter { Property = Button.BorderColorProperty,
                                Value = FreshPetQuizPageResources.SolvonixNavy } }
                        },
                        new DataTrigger(typeof (Button))
                        {
                            Binding = new Binding("IsSelected"),
                            Value = "false",
                            Setters = { new Setter { Property = Button.BorderColorProperty,
                                Value = FreshPetQuizPageResources.Steel } }
                        },
                        new DataTrigger(typeof (Button))
                        {
                            Binding = new Binding("IsSelected"),
                            Value = "true",
                            Setters = { new Setter { Property = Button.BorderWidthProperty,
                                Value = 3d } }
                        },
                        new DataTrigger(typeof (Button))
                        {
                            Binding = new Binding("IsSelected"),
                            Value = "false",
                            Setters = { new Setter { Property = Button.BorderWidthProperty,
                                Value = 1d } }
                        },
                    },
                };

                // The path is resolved against the item, so the command must live on the item
                // model rather than on the page's view model.
                button.SetBinding(Button.CommandProperty, "HandleSelection");
                // "." binds the item itself as the parameter, which tells the command which pet
                // was tapped.
                button.SetBinding(Button.CommandParameterProperty, ".");

                // The single auto-height row takes the height of the taller of the image and the
                // label.
                var stackLayout = new Grid
                {
                    ColumnDefinitions = { new ColumnDefinition(72), new ColumnDefinition(GridLength.Star)},
                    RowDefinitions = { new RowDefinition(GridLength.Auto) },
                    ColumnSpacing = 8,
                    RowSpacing = 0,
                    BackgroundColor = Color.Transparent,
                    Children =
                    {
                        svgCachedImage,
                        titleLabel
                    }
                };

                // Both children sit in the outer grid's only cell, and the button is added last so
                // it draws on top and receives taps across the whole row.
                grid.Children.Add(stackLayout);
                grid.Children.Add(button);

                return grid;
            });

            this.collectionView.ItemTemplate = collectionViewItemTemplate;
        }
    }
}
