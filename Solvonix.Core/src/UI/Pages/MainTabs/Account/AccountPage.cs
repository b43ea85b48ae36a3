/*
 * Builds the view for one account menu row in code: text, icon, arrow visibility, automation id
 * and accessibility text bind to the row's display model, while taps go to a command on the
 * enclosing page's view model.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class AccountPage
    {
        private sealed class AccountMenuItemTemplate
        {
            /// <summary>
            /// Each call creates a fresh view, so every row gets its own instance and binding set.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var menuItemView = new TwoRowWithIconMenuItemView();

                menuItemView.SetBinding(TwoRowWithIconMenuItemView.TitleTextProperty, nameof(AccountMenuItemDisplayModel.Title));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.SubTitleTextProperty, nameof(AccountMenuItemDisplayModel.SubTitle));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.IconProperty, nameof(AccountMenuItemDisplayModel.Icon));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.IsRightArrowVisibleProperty, nameof(AccountMenuItemDisplayModel.IsRightArrowVisible));

                // The row's binding context is its item model, so the command is looked up on the
                // nearest ancestor whose binding context is an AccountPageViewModel.
                var pageModelSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountPageViewModel));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.MenuItemTappedCommandProperty, new Binding("AccountItemTappedCommand", source: pageModelSource));
                // The "." path passes the whole bound item, so the command receives the tapped
                // row's display model.
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.MenuItemTappedCommandParameterProperty, ".");

                menuItemView.SetBinding(Element.AutomationIdProperty, nameof(AccountMenuItemDisplayModel.CellAutomationId));
                menuItemView.SetBinding(TwoRowWithIconMenuItemView.AccessibilityTextProperty, nameof(AccountMenuItemDisplayModel.AccessibilityText));

                return menuItemView;
            }
        }
    }
}
