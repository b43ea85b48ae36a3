/*
 * Builds in code the row shown for one qualifying purchase on the perks rewards page. The row is a
 * three-column grid holding a purchase date, a product name and a price. All bindings set only a
 * Path and no Source, so they resolve against whatever BindingContext the returned grid is given
 * or inherits. Data triggers on IsReturn colour the name and price red for returns and charcoal
 * otherwise. For accessibility, only the grid is exposed, and it reads a bound hint text in place
 * of its three labels.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
        /// <summary>
        /// Each call creates a new grid and three new labels and caches nothing, so every returned
        /// tree is independent and can take its own binding context.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Each resource lookup by key throws if the key is missing from the application
            // resources, so every colour and style key used here must exist before this runs.
            var grid = new Grid
            {
                Padding = new Thickness(0, 6, 16, 6),
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        // Star widths split the space left after padding in a 2:3:1 ratio. For
                        // example, a 360-wide row minus the 16 right padding leaves 344, giving
                        // about 114.7 for date, 172 for name and 57.3 for price.
                        Width =
                            new GridLength(2, GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width =
                            new GridLength(3, GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width =
                            new GridLength(1, GridUnitType.Star)
                    }
                },
                RowDefinitions =
                    {
                        new RowDefinition
                        {
                            // The single Auto row takes the height of its tallest label, so a name
                            // that wraps makes the whole row taller.
                            Height =
                            GridLength.Auto
                        },
                    },
                BackgroundColor = (Color)Application.Current.Resources["SolvonixWhite"],
                AutomationId = "food_club_qualifying_purchase",
            };
            // The grid is the one node screen readers focus for the whole row.
            AutomationProperties.SetIsInAccessibleTree(grid, true);
            // The grid's spoken description comes from HintAccessibilityText on the item. This
            // lets one sentence stand for the date, name and price together.
            grid.SetBinding(
                    Xamarin.CommunityToolkit.Effects.SemanticEffect.DescriptionProperty,
                    new Binding
                    {
                        Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.HintAccessibilityText),
                    }
                );

            var purchaseDateLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_date",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Style = (Style)Application.Current.Resources["Caption1"],
                TextColor = (Color)Application.Current.Resources["SolvonixCharcoal"],
            };
            // Removed from the accessibility tree so screen readers do not stop on the date
            // separately from the grid's description.
            AutomationProperties.SetIsInAccessibleTree(purchaseDateLabel, false);
            purchaseDateLabel.SetBinding(
                Label.TextProperty,
                new Binding
                {
                    Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.PurchaseDateText),
                }
            );
            // No column is set, so the label falls into column 0, the 2* date column.
            grid.Children.Add(purchaseDateLabel);

            // The -8 left margin pulls the name 8 units back into the date column's space.
            var nameLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_name",
                Margin = new Thickness(-8, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Style = (Style)Application.Current.Resources["Caption1"],
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        // The two triggers cover IsReturn true and false. If the bound value
                        // matches neither, for example when the binding fails, the text colour
                        // from the Caption1 style stays in effect.
                        Binding = new Binding
                        {
                            Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.IsReturn),
                        },
                        Value = true,
                        Setters =
                        {
                            new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixErrorRed"]
                            }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding
                        {
                            Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.IsReturn),
                        },
                        Value = false,
                        Setters =
                        {
                            new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixCharcoal"]
                            }
                        }
                    }
                },
            };
            // Column 1 is the widest, 3* column.
            Grid.SetColumn(nameLabel, 1);
            // Like the date label, hidden so that only the grid's description is read.
            AutomationProperties.SetIsInAccessibleTree(nameLabel, false);
            nameLabel.SetBinding(
                Label.TextProperty,
                new Binding
                {
                    Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.Name),
                }
            );
            grid.Children.Add(nameLabel);

            // Uses the same IsReturn triggers as the name, so a returned item shows both name and
            // price in red.
            var priceLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_price",
                Style = (Style)Application.Current.Resources["Caption1"],
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding
                        {
                            Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.IsReturn),
                        },
                        Value = true,
                        Setters =
                        {
                            new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixErrorRed"]
                            }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding
                        {
                            Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.IsReturn),
                        },
                        Value = false,
                        Setters =
                        {
                            new Setter
                            {
                                Property = Label.TextColorProperty,
                                Value = (Color)Application.Current.Resources["SolvonixCharcoal"]
                            }
                        }
                    }
                },
            };
            AutomationProperties.SetIsInAccessibleTree(priceLabel, false);
            // Column 2 is the narrowest, 1* column, so a long price text may wrap within it.
            Grid.SetColumn(priceLabel, 2);
            priceLabel.SetBinding(
                Label.TextProperty,
                new Binding
                {
                    Path = nameof(Entities.Models.Account.PalsRewards.PalsPerksQualifyingProductsDisplayModel.PriceText),
                }
            );
            // Children are added in date, name, price order. Each sits in its own column, so this
            // order does not decide placement.
            grid.Children.Add(priceLabel);
            // The grid is returned without a binding context, so its bindings show nothing until a
            // context is supplied.
            return grid;
        }
    }
}
