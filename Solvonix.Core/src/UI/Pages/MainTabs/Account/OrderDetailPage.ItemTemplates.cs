/*
 * Supplies the data templates for the order detail page's title, product info, subtotal and card
 * info items. Each property builds a new DataTemplate on every read, and each template's factory
 * creates a fresh view whenever a templated item is shown.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Pages.MainTabs.Account.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : BaseAppPage<OrderDetailPageViewModel>
    {
        private static DataTemplate TitleTemplate =>
            new DataTemplate(() => new OrderDetailTitleContentView());

        private static DataTemplate ProductInfoTemplate =>
            new DataTemplate(() => new OrderDetailProductInfoContentView());

        private static DataTemplate SubTotalTemplate =>
            new DataTemplate(() => new OrderDetailSubTotalContentView());

        private static DataTemplate CardInfoTemplate =>
            new DataTemplate(() =>
            {
                // The card view is configured in code because, unlike the other three views, it
                // needs bindings and a fixed value set on it.
                var cardView = new DefaultCardInfoItemView();
                // Paths are CardInfoItemDisplayModel member names, resolved against the view's
                // binding context; nameof keeps them in step if those members are renamed.
                cardView.SetBinding(DefaultCardInfoItemView.CardHolderNameProperty, nameof(CardInfoItemDisplayModel.CardHolderName));
                cardView.SetBinding(DefaultCardInfoItemView.CardMaskProperty, nameof(CardInfoItemDisplayModel.CardMask));
                cardView.SetBinding(DefaultCardInfoItemView.ExpirationProperty, nameof(CardInfoItemDisplayModel.Expiration));
                cardView.SetBinding(DefaultCardInfoItemView.IsCardImageVisibleProperty, nameof(CardInfoItemDisplayModel.IsCardImageVisible));
                cardView.SetBinding(DefaultCardInfoItemView.TotalProperty, nameof(CardInfoItemDisplayModel.Total));
                // Set as a constant rather than bound, so every card from this template shows its
                // total.
                cardView.SetValue(DefaultCardInfoItemView.IsTotalVisibleProperty, true);
                return cardView;
            });
    }
}
