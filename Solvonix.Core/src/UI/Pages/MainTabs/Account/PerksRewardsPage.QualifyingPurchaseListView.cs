/*
 * Builds a rewards page whose list of qualifying purchases uses a row template built in code, and
 * pushes a rewards popup when asked. The constructor runs the XAML setup, then gives the list a
 * template that calls LoadDataTemplate to build each row. Each row is a grid with three columns
 * (purchase date, name, price) bound to the row's item. The name and price turn the error red
 * resource when the item's IsReturn is true. A private handler resolves the popup view model from
 * the navigation service's container and pushes it as a root popup.
 */
using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
        public PerksRewardsPage(PerksRewardsPageViewModel viewModel, INavigationService navigationService, IMonitoringService monitoringService) : base(viewModel, navigationService, monitoringService)
        {
            // Must run before the next line, because QualifyingPurchaseListView is a XAML-named
            // element that is not yet created until InitializeComponent has run.
            InitializeComponent();

            // The DataTemplate calls LoadDataTemplate each time the list needs a row view, so each
            // row gets its own grid and labels.
            QualifyingPurchaseListView.ItemTemplate = new DataTemplate(LoadDataTemplate);
        }

        /// <summary>
        /// Returns the push task rather than awaiting it, so the caller can await the popup being
        /// shown.
        /// </summary>
        private Task GoToPalsPerksPopUp_OnClickedAsync()
        {
            var rootVm = NavigationService.DependencyService.Resolve<PerksRewardsPopUpViewModel>();
            return NavigationService.PushRootPopUpAsync(rootVm);
        }

        private object LoadDataTemplate()
        {
            // Star widths split the width left after the 16-unit right padding in a 2:3:1 ratio,
            // e.g. a 316-wide row leaves 300, giving 100, 150 and 50. The single Auto row takes
            // the height of the tallest label.
            var grid = new Grid
            {
                Padding = new Thickness(0, 6, 16, 6),
                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                BackgroundColor = Color.White,
                AutomationId = "food_club_qualifying_purchase"
            };
            // The grid stays in the accessibility tree while all three labels are removed from it,
            // so a screen reader reads the row as one element.
            AutomationProperties.SetIsInAccessibleTree(grid, true);

            // That element's spoken text comes from the item's HintAccessibilityText.
            grid.SetBinding(Xamarin.CommunityToolkit.Effects.SemanticEffect.DescriptionProperty, nameof(PalsPerksQualifyingProductsDisplayModel.HintAccessibilityText));

            var purchaseDateLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_date",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(purchaseDateLabel, false);

            purchaseDateLabel.SetBinding(Label.TextProperty, nameof(PalsPerksQualifyingProductsDisplayModel.PurchaseDateText));

            // The casts expect Caption1 to be a Style and SolvonixCharcoal a Color in the
            // application resources; a missing key or another type makes building the row throw.
            purchaseDateLabel.Style = (Style)Application.Current.Resources["Caption1"];

            purchaseDateLabel.TextColor = (Color)Application.Current.Resources["SolvonixCharcoal"];

            // No column is set, so the date stays in column 0.
            grid.Children.Add(purchaseDateLabel);

            // The negative left margin pulls the name 8 units back toward the date column.
            var nameLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_name",
                Margin = new Thickness(-8, 0, 0, 0)
            };
            Grid.SetColumn(nameLabel, 1);
            AutomationProperties.SetIsInAccessibleTree(nameLabel, false);

            nameLabel.SetBinding(Label.TextProperty, nameof(PalsPerksQualifyingProductsDisplayModel.Name));

            nameLabel.Style = (Style)Application.Current.Resources["Caption1"];

            nameLabel.HorizontalOptions = LayoutOptions.Start;
            nameLabel.VerticalOptions = LayoutOptions.Start;

            // The path "IsReturn" is a string literal, not nameof, so renaming that model property
            // breaks these triggers without a compile error.
            var errorColorTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsReturn"), Value = "True"
            };
            errorColorTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty, Value = Application.Current.Resources["SolvonixErrorRed"]
            });
            nameLabel.Triggers.Add(errorColorTrigger);

            // Together with the trigger above, this sets the name color for both IsReturn values,
            // red for returns and charcoal otherwise.
            var defaultColorTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsReturn"), Value = "False"
            };
            defaultColorTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty, Value = Application.Current.Resources["SolvonixCharcoal"]
            });
            nameLabel.Triggers.Add(defaultColorTrigger);

            grid.Children.Add(nameLabel);

            var priceLabel = new Label
            {
                AutomationId = "food_club_qualifying_purchase_price"
            };
            AutomationProperties.SetIsInAccessibleTree(priceLabel, false);
            Grid.SetColumn(priceLabel, 2);

            priceLabel.SetBinding(Label.TextProperty, nameof(PalsPerksQualifyingProductsDisplayModel.PriceText));

            priceLabel.Style = (Style)Application.Current.Resources["Caption1"];

            priceLabel.VerticalOptions = LayoutOptions.Start;
            priceLabel.HorizontalOptions = LayoutOptions.Start;

            // Same pair of triggers as on the name, so the price and name change color together
            // for a returned item.
            var errorPriceColorTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsReturn"), Value = "True"
            };
            errorPriceColorTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty, Value = Application.Current.Resources["SolvonixErrorRed"]
            });
            priceLabel.Triggers.Add(errorPriceColorTrigger);

            var defaultPriceColorTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsReturn"), Value = "False"
            };
            defaultPriceColorTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty, Value = Application.Current.Resources["SolvonixCharcoal"]
            });
            priceLabel.Triggers.Add(defaultPriceColorTrigger);

            grid.Children.Add(priceLabel);

            // The grid becomes the row's view, and the bindings above resolve against the item the
            // list assigns as its binding context.
            return grid;
        }
    }
}
