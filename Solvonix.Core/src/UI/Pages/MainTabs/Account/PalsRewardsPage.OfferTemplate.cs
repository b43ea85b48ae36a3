/*
 * Builds in code the item template for this page's rewards offer list and exposes it as
 * OfferTemplate. Each item is a Grid holding a Frame card with three text labels, an apply button
 * and a thin separator, plus a bottom divider line. Every view binds by property name to a
 * PalsRewardsOfferDisplayModel acting as the item's binding context. PalsRewardExists drives the
 * visibility of the grid, card and divider, and ShowButton drives the button and its separator.
 */
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalsRewardsPage : BaseAppPage<PalsRewardsPageViewModel>
    {
        /// <summary>
        /// The initializer runs before the constructor body, so the template is already set when
        /// InitializeComponent loads the XAML.
        /// </summary>
        public DataTemplate OfferTemplate { get; } = CreateOfferTemplate();

        private static DataTemplate CreateOfferTemplate()
        {
            // The factory runs once for each item view created, giving every item its own views.
            return new DataTemplate(() =>
            {
                var container = new Grid();
                container.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsRewardsOfferDisplayModel.PalsRewardExists));

                var card = new Frame();
                card.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsRewardsOfferDisplayModel.PalsRewardExists));
                card.SetBinding(AutomationProperties.NameProperty, nameof(PalsRewardsOfferDisplayModel.PalRewardOfferCellAccessibilityText));

                var content = new StackLayout();

                var amountLabel = new Label();
                amountLabel.SetBinding(Label.TextProperty, nameof(PalsRewardsOfferDisplayModel.AmountText));
                content.Children.Add(amountLabel);

                var issuedOnLabel = new Label();
                issuedOnLabel.SetBinding(Label.TextProperty, nameof(PalsRewardsOfferDisplayModel.IssuedOnText));
                content.Children.Add(issuedOnLabel);

                var expiresOnLabel = new Label();
                expiresOnLabel.SetBinding(Label.TextProperty, nameof(PalsRewardsOfferDisplayModel.ExpiresOnText));
                content.Children.Add(expiresOnLabel);

                var applyButton = new Button();
                applyButton.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsRewardsOfferDisplayModel.ShowButton));
                applyButton.SetBinding(Button.TextProperty, nameof(PalsRewardsOfferDisplayModel.ButtonText));
                applyButton.SetBinding(AutomationProperties.HelpTextProperty, nameof(PalsRewardsOfferDisplayModel.LoadButtonHintAccessibilityText));
                // ApplyReward is read from the item's own model, so a tap acts on that offer.
                applyButton.SetBinding(Button.CommandProperty, nameof(PalsRewardsOfferDisplayModel.ApplyReward));
                // The spoken name reuses the visible button text.
                applyButton.SetBinding(AutomationProperties.NameProperty, nameof(PalsRewardsOfferDisplayModel.ButtonText));
                content.Children.Add(applyButton);

                var buttonSeparator = new BoxView { HeightRequest = 1 };
                buttonSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsRewardsOfferDisplayModel.ShowButton));
                content.Children.Add(buttonSeparator);

                card.Content = content;
                container.Children.Add(card);

                // The Grid defines no rows, so this divider shares the card's cell, and End pins
                // it to the bottom edge.
                var divider = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End };
                divider.SetBinding(VisualElement.IsVisibleProperty, nameof(PalsRewardsOfferDisplayModel.PalsRewardExists));
                container.Children.Add(divider);

                return container;
            });
        }

        public PalsRewardsPage ()
		{
			InitializeComponent ();
		}
	}
}
