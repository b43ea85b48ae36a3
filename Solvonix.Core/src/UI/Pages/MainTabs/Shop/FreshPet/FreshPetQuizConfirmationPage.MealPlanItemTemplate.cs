/*
 * Builds in code the card that shows each meal plan item on the quiz confirmation page, handed to
 * a list as a DataTemplate. Each card binds to its item's ImageUrl, ProductName, ActualPrice,
 * ItemRemovedText, Id and IsRemoved values. Data triggers on IsRemoved hide the image, details and
 * remove icon and show the removed text in their place. Tapping the icon runs the RemoveRecipe
 * command of the MealPlanItemsListLayout's binding context with the item's Id. Styles and colours
 * are looked up first in the page's resources and then in the application's.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetQuizConfirmationPage : BaseAppPage<FreshPetQuizConfirmationPageViewModel>
    {
        private DataTemplate CreateMealPlanItemTemplate()
        {
            // The template calls the factory once per realised item, so each row gets its own view
            // tree, and the item becomes that tree's binding context.
            return new DataTemplate(CreateMealPlanItemView);
        }

        private object CreateMealPlanItemView()
        {
            var card = new Frame
            {
                CornerRadius = 8f,
                HasShadow = false,
                BackgroundColor = Color.White,
                Padding = new Thickness(12, 20, 20, 20),
                Margin = new Thickness(0, 0, 0, 11)
            };
            // The card and grid stay out of the accessibility tree, so the details layout and the
            // remove button layout are the elements marked as accessible.
            AutomationProperties.SetIsInAccessibleTree(card, false);

            // Three columns: the image at its own width, the text filling the remaining space, and
            // the remove button at its own width.
            var grid = new Grid
            {
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            AutomationProperties.SetIsInAccessibleTree(grid, false);

            var productImage = new SvgCachedImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 50,
                WidthRequest = 50,
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(productImage, false);
            Grid.SetColumn(productImage, 0);
            productImage.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            AddRemovedStateTriggers(productImage, false);
            grid.Children.Add(productImage);

            var detailsLayout = new StackLayout
            {
                Margin = new Thickness(25, 0),
                Orientation = StackOrientation.Vertical
            };
            AutomationProperties.SetIsInAccessibleTree(detailsLayout, true);
            Grid.SetColumn(detailsLayout, 1);
            AddRemovedStateTriggers(detailsLayout, false);

            var productNameLabel = new Label
            {
                Style = (Style)FindResource("Body2Bold"),
                TextColor = Color.Black
            };
            productNameLabel.SetBinding(Label.TextProperty, "ProductName");
            detailsLayout.Children.Add(productNameLabel);

            var priceLabel = new Label
            {
                Style = (Style)FindResource("Caption1"),
                TextColor = (Color)FindResource("SolvonixCharcoal")
            };
            priceLabel.SetBinding(Label.TextProperty, "ActualPrice");
            detailsLayout.Children.Add(priceLabel);

            grid.Children.Add(detailsLayout);

            // This label shares column 1 with detailsLayout but has the opposite triggers, so one
            // of the two is visible at a time: IsRemoved true shows this label and hides the
            // details, and false does the reverse.
            var removedLabel = new Label
            {
                Margin = new Thickness(25, 0),
                Style = (Style)FindResource("Body2Bold"),
                TextColor = Color.Black
            };
            Grid.SetColumn(removedLabel, 1);
            removedLabel.SetBinding(Label.TextProperty, "ItemRemovedText");
            AddRemovedStateTriggers(removedLabel, true);
            grid.Children.Add(removedLabel);

            var removeButtonLayout = new StackLayout
            {
                AutomationId = "RemoveButton",
                HeightRequest = 16,
                WidthRequest = 16,
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(removeButtonLayout, true);
            Grid.SetColumn(removeButtonLayout, 2);

            var removeIcon = new SvgCachedImage
            {
                HeightRequest = 16,
                WidthRequest = 16,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };
            AutomationProperties.SetIsInAccessibleTree(removeIcon, false);
            removeIcon.Transformations.Add(new TintTransformation
            {
                HexColor = "#656565",
                EnableSolidColor = true
            });

            var removeTap = new TapGestureRecognizer();
            // The command is bound through MealPlanItemsListLayout because the row's own binding
            // context is the item, which does not carry the command. The parameter still binds to
            // the item, so the command receives that row's Id.
            removeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RemoveRecipe", source: MealPlanItemsListLayout));
            removeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Id");
            removeIcon.GestureRecognizers.Add(removeTap);
            AddRemovedStateTriggers(removeIcon, false);

            removeButtonLayout.Children.Add(removeIcon);
            grid.Children.Add(removeButtonLayout);

            card.Content = grid;
            return card;
        }

        private static void AddRemovedStateTriggers(View view, bool visibleWhenRemoved)
        {
            // Adds one trigger for each removal state. With visibleWhenRemoved true, IsRemoved
            // false sets IsVisible to false and IsRemoved true sets it to true. An IsRemoved value
            // that is neither true nor false matches no trigger, so IsVisible keeps its own value.
            view.Triggers.Add(CreateRemovedStateTrigger(view.GetType(), false, !visibleWhenRemoved));
            view.Triggers.Add(CreateRemovedStateTrigger(view.GetType(), true, visibleWhenRemoved));
        }

        private static DataTrigger CreateRemovedStateTrigger(Type targetType, bool isRemoved, bool isVisible)
        {
            // The trigger's target type is taken from the view it is attached to, which keeps the
            // trigger and the element's type matched.
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding("IsRemoved"),
                Value = isRemoved
            };
            // The setter applies while IsRemoved equals Value and is undone when the value
            // changes.
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = isVisible });
            return trigger;
        }

        private object FindResource(string key)
        {
            // A key defined on the page overrides the application's one. If neither dictionary has
            // the key, the application dictionary's indexer throws, and the callers cast the
            // result straight to Style or Color.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
