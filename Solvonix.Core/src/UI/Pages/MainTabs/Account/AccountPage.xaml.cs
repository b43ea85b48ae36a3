/*
 * When the page appears with the view model's ResetScrollPosition flag set, jumps the signed-in
 * scroll view to the top without animation.
 */
using System;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class AccountPage : BaseAppPage<AccountPageViewModel>
    {
        public AccountPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!Model.ResetScrollPosition)
                return;

            await SignedInScrollView.ScrollToAsync(0, 0, false);

            // Cleared after the scroll completes, so later appearances keep their position until
            // the flag is set again.
            Model.ResetScrollPosition = false;
        }
    }
}
