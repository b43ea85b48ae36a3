/*
 * Backs the account settings screen: each user action is wired to its own async command, and the
 * partner sign-in flag is copied from the cached settings helper into a bindable property during
 * load. Sign-out, partner login and account deletion all go through the navigation helper. The
 * partner login flow reports back through ReceiveData, which resets LastRefreshTime.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.Auth;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    public class AccountSettingsPageViewModel : NavigatingViewModel
    {
        #region Private properties
        private readonly ICachedSettingsHelper _cachedSettingsHelper;
        private bool _isPartnerSignedIn;
        #endregion

        #region Constructor
        public AccountSettingsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
        {
            Title = AppResources.AccountSettingsText;
            _cachedSettingsHelper = navigatingViewModelHelper.CachedSettingsHelper;
            // rather than having this use a single AsyncCommand, I'm
            // having each command have it's own instance, because
            // this way the IsBusy property (which is used to disable
            // all interaction on the screen until the command(s)
            // have completed) will properly update.
            Load = new AsyncCommand(LoadDataAsync);
            // Retry runs the same load as Load, so a retry also clears ShowErrorScreen before
            // reading the cache again.
            Retry = new AsyncCommand(LoadDataAsync);
            SignOutCommand = new AsyncCommand(SignOutAsync);
            SetPartnerAccountCommand = new AsyncCommand(SetPartnerAccountAsync);
            DeleteAppAccountCommand = new AsyncCommand(DeleteAppAccountAsync);
        }
        #endregion

        #region Public properties
        public bool IsPartnerSignedIn { get => _isPartnerSignedIn; set => SetProperty(ref _isPartnerSignedIn, value); }
        public IAsyncCommand SignOutCommand { get; set; }
        public IAsyncCommand SetPartnerAccountCommand { get; set; }
        public IAsyncCommand DeleteAppAccountCommand { get; set; }
        #endregion

        #region Public methods
        async Task LoadDataAsync()
        {
            try
            {
                IsBusy = true;
                ShowErrorScreen = false;

                // The flag comes from the cached settings, not a network call, so the awaited
                // completed task below only keeps the method async.
                IsPartnerSignedIn = _cachedSettingsHelper.IsPartnerSignedIn;

                LoadCompleted = true;

                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                // If the read throws, LoadCompleted is never set, and the finally block still
                // clears IsBusy so the screen does not stay disabled.
                ErrorHappened(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        async Task SignOutAsync()
        {
            await HandleSignOutAsync();
            // Popping to root waits for sign-out, so if HandleSignOutAsync throws, the page stays
            // where it is.
            await NavigationHelper.PopToRootAsync(Navigation);
        }

        async Task SetPartnerAccountAsync()
        {
            await NavigationHelper.NavigateModalAsync<PartnerLoginPageViewModel>(Navigation, null, true, isAnimated: true);
        }

        async Task DeleteAppAccountAsync()
        {
            // The tracking event is posted before navigating, so it is recorded even if the user
            // leaves the delete page without deleting.
            PostTracking("account-delete-start");
            await NavigationHelper.NavigateAsync<DeleteAppAccountPageViewModel>(Navigation);
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            // Non-string data becomes null here and matches no case, so it is ignored.
            switch (dataToReceive as string)
            {
                case "PartnerSignInStatusChanged":
                    // re-load the data next time this screen is displayed
                    LastRefreshTime = DateTime.MinValue;
                    break;
            }
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        #endregion
    }
}
