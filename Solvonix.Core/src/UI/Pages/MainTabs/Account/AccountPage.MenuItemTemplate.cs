/*
 * Builds the template for the account page's menu list: each item becomes a two-row icon view
 * whose title, subtitle, icon, arrow, automation id and accessibility text bind to the item's
 * display model, while taps go to one command on the page's view model.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlFilePath("UI/Pages/MainTabs/Account/AccountPage.xaml")]
    public partial class AccountPage : BaseAppPage<AccountPageViewModel>
    {
        private static DataTemplate CreateAccountMenuItemTemplate()
        {
            // The factory lambda runs once for each realized item, so every item gets its own view
            // instance.
            return new DataTemplate(() =>
            {
                var menuItemView = new TwoRowWithIconMenuItemView();

                menuItemView.SetBinding(TwoRowWithIconMenuItemView.TitleTextProperty, nameof(AccountMenuItemDisplayModel.Title));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.SubTitleTextProperty, nameof(AccountMenuItemDisplayModel.SubTitle));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.IconProperty, nameof(AccountMenuItemDisplayModel.Icon));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.IsRightArrowVisibleProperty, nameof(AccountMenuItemDisplayModel.IsRightArrowVisible));
                // The command is not on the item, so this binding looks up the ancestors for a
                // binding context of type AccountPageViewModel.
                menuItemView.SetBinding(
                    TwoRowWithIconMenuItemView.MenuItemTappedCommandProperty,
                    new Binding(
                        "AccountItemTappedCommand",
                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountPageViewModel))));
                // The "." path passes the whole item as the parameter, so the shared command can
                // tell which item was tapped.
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.MenuItemTappedCommandParameterProperty, ".");
                menuItemView.SetBinding(Element.AutomationIdProperty, nameof(AccountMenuItemDisplayModel.CellAutomationId));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.AccessibilityTextProperty, nameof(AccountMenuItemDisplayModel.AccessibilityText));

                return menuItemView;
            });
        }
    }
}
