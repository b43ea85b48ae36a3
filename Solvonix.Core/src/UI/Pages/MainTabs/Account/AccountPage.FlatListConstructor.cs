/*
 * Builds the account page and gives its flat list a factory that creates one two-row menu item
 * view per entry, bound to that entry's properties and to the page view model's tap command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Controls.Views;
using ZXing.Net.Mobile.Forms;
using Solvonix.Core.UI.Controls;
using Xamarin.CommunityToolkit.Effects;
using Solvonix.Core.UI.Entities.Models.Pets;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.AccountPageViewModel>
    {
        public AccountPage()
        {
            // This must run before the assignment below, because the flatList field is created
            // from the XAML here.
            InitializeComponent();

            // Each call returns a fresh view, and its string-path bindings resolve against
            // whatever item becomes that view's binding context.
            flatList.LoadDataTemplate = () =>
            {
                var view = new TwoRowWithIconMenuItemView();
                view.SetBinding(TwoRowWithIconMenuItemView.TitleTextProperty, "Title");
                view.SetBinding(TwoRowWithIconMenuItemView.SubTitleTextProperty, "SubTitle");
                view.SetBinding(TwoRowWithIconMenuItemView.IconProperty, "Icon");
                view.SetBinding(TwoRowWithIconMenuItemView.IsRightArrowVisibleProperty, "IsRightArrowVisible");
                // A row's binding context is its item, not the page view model, so the command is
                // found on the nearest ancestor whose binding context is an AccountPageViewModel.
                view.SetBinding(TwoRowWithIconMenuItemView.MenuItemTappedCommandProperty, new Binding { Source = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.AccountPageViewModel)), Path = "AccountItemTappedCommand" });
                // Path "." passes the whole item to the command, so the handler knows which row
                // was tapped.
                view.SetBinding(TwoRowWithIconMenuItemView.MenuItemTappedCommandParameterProperty, new Binding { Path = "." });
                view.SetBinding(AutomationIdProperty, "CellAutomationId");
                view.SetBinding(TwoRowWithIconMenuItemView.AccessibilityTextProperty, "AccessibilityText");
                return view;
            };
        }
    }
}
