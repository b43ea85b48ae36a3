/*
 * Shows Apple and Google sign-in buttons and runs the sign-in flow each one starts. Which buttons
 * show is read from configuration once, in the constructor. Each sign-in gets user details from a
 * platform service, asks a checking service what the account needs, and then opens the
 * create-account screen, opens the connect-account screen, or calls the direct-login delegate
 * handed in by the owner. StartOfLoginFlow and ShouldRaiseResultEvent are public fields copied
 * into the navigation parameters, so the owner must set them before a command runs.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class SignInWithThirdPartyViewModel : BaseViewModel
    {
        private readonly IAppleSignInService _appleSignInService;
        private readonly IAppleSignInCoordinatorService _appleSignInCoordinatorService;
        /// <summary>
        /// Supplied by the owner; receives email, token and token type when the account can sign in
        /// straight away.
        /// </summary>
        private readonly Func<string, string, AuthTokenType, Task> _directLoginWithThirdParty;
        private readonly IGoogleAuthService _googleAuthSvc;
        private readonly IGoogleSignInService _googleSignInSvc;

        /// <summary>
        /// Copied into the create and connect parameters so the later screens know where the login
        /// flow began.
        /// </summary>
        public LoginSource? StartOfLoginFlow;
        public bool ShouldRaiseResultEvent;

        private bool _signInWithAppleEnabled;
        private bool _signInWithGoogleEnabled;

        private IMvxCommand _signInWithGoogleCommand;
        private IMvxCommand _signOutWithGoogleCommand;
        private IMvxCommand _signInWithAppleCommand;

        public bool SignInWithAppleVisible => _signInWithAppleEnabled;
        public bool SignInWithGoogleVisible => _signInWithGoogleEnabled;
        /// <summary>
        /// The Google button has this iOS variant, shown only when both Apple and Google sign-in
        /// are enabled.
        /// </summary>
        public bool SignInWithGoogleOnIosVisible => _signInWithGoogleEnabled && _signInWithAppleEnabled;
        /// <summary>
        /// Both third-party flags just mirror the per-provider flags above.
        /// </summary>
        public bool ThirdPartyVisible => SignInWithGoogleVisible;
        public bool ThirdPartyOnIosVisible => SignInWithAppleVisible;

        public IMvxCommand SignInWithGoogleCommand => _signInWithGoogleCommand ?? (_signInWithGoogleCommand = new MvxAsyncCommand(DoSignInWithGoogleAsync));

        public IMvxCommand SignOutWithGoogleCommand => _signOutWithGoogleCommand ?? (_signOutWithGoogleCommand = new MvxAsyncCommand(DoSignOutWithGoogleAsync));
        public IMvxCommand SignInWithAppleCommand => _signInWithAppleCommand ?? (_signInWithAppleCommand = new MvxAsyncCommand(DoSignInWithAppleAsync));

        public SignInWithThirdPartyViewModel(IAggregatedServices aggregatedServices, Func<string, string, AuthTokenType, Task> directLoginWithThirdParty) : base(aggregatedServices)
        {
            _appleSignInService = aggregatedServices.AppleSignInService;
            _appleSignInCoordinatorService = aggregatedServices.AppleSignInCoordinatorService;
            _googleAuthSvc = aggregatedServices.GoogleAuthService;
            _googleSignInSvc = aggregatedServices.GoogleSignInService;
            _directLoginWithThirdParty = directLoginWithThirdParty;
            // Read once here, so configuration changes after construction do not change which
            // buttons show.
            _signInWithAppleEnabled = aggregatedServices.ConfigurationService.IsAppleSignInEnabled();
            _signInWithGoogleEnabled = aggregatedServices.ConfigurationService.IsGoogleSignInEnabled();
        }

        /// <summary>
        /// Public, unlike the Google sign-in method, so it can be run from outside as well as
        /// through its command.
        /// </summary>
        public async Task DoSignInWithAppleAsync()
        {
            await GetFromApi(async () =>
            {
                AppleSignInInfo userInfo = await _appleSignInService.SignInWithAppleAsync();
                // A null result ends the flow without checking, navigating or logging in.
                if (userInfo == null) return;
                var signInType = await _appleSignInCoordinatorService.CheckAppleUserAsync(userInfo);
                // The switch has no default branch, so any other action type does nothing.
                switch (signInType)
                {
                    case SignInWithAppleActionType.CreateAccount:
                        // The create-account screen gets the full name details along with the
                        // Apple token.
                        await NavigationService.Navigate<ThirdPartyCreateAccountViewModel, ThirdPartyCreateAccountParameter>(new ThirdPartyCreateAccountParameter
                        {
                            FirstName = userInfo.FirstName,
                            LastName = userInfo.LastName,
                            DisplayName = userInfo.DisplayName,
                            Email = userInfo.Email,
                            Token = userInfo.Token,
                            AccountType = AuthTokenType.Apple,
                            ShouldRaiseResultEvent = ShouldRaiseResultEvent,
                            StartOfLoginFlow = StartOfLoginFlow
                        });
                        break;
                    case SignInWithAppleActionType.ConnectAccount:
                        // Connecting needs only the token and email, plus the flow fields.
                        await NavigationService.Navigate<ThirdPartyConnectAccountViewModel, ThirdPartyConnectAccountParameter>(new ThirdPartyConnectAccountParameter
                        {
                            Token = userInfo.Token,
                            Email = userInfo.Email,
                            AccountType = AuthTokenType.Apple,
                            ShouldRaiseResultEvent = ShouldRaiseResultEvent,
                            StartOfLoginFlow = StartOfLoginFlow
                        });
                        break;
                    case SignInWithAppleActionType.DirectLogin:
                        // Email and token are handed to the owner's login routine tagged as Apple.
                        await _directLoginWithThirdParty(userInfo.Email, userInfo.Token, AuthTokenType.Apple);
                        break;
                }

            }, onTryAgain: null, memberName: nameof(DoSignInWithAppleAsync));
        }

        private async Task DoSignInWithGoogleAsync()
        {
            await GetFromApi(async () =>
            {
                GoogleAccountInfo userInfo = await _googleAuthSvc.SignInAsync();
                if (userInfo == null) return;
                // The check gets the ID token plus whether the Google sign-in came from iOS.
                var signInType = await _googleSignInSvc.CheckGoogleUserAsync(userInfo.IdToken, _googleAuthSvc.IsFromIOS());
                switch (signInType)
                {
                    case GoogleActionType.CreateAccount:
                        await NavigationService.Navigate<ThirdPartyCreateAccountViewModel, ThirdPartyCreateAccountParameter>(new ThirdPartyCreateAccountParameter
                        {
                            FirstName = userInfo.FirstName,
                            LastName = userInfo.LastName,
                            DisplayName = userInfo.DisplayName,
                            Email = userInfo.Email,
                            Token = userInfo.IdToken,
                            AccountType = AuthTokenType.Google,
                            ShouldRaiseResultEvent = ShouldRaiseResultEvent,
                            StartOfLoginFlow = StartOfLoginFlow
                        });
                        break;
                    case GoogleActionType.ConnectAccount:
                        await NavigationService.Navigate<ThirdPartyConnectAccountViewModel, ThirdPartyConnectAccountParameter>(new ThirdPartyConnectAccountParameter
                        {
                            Token = userInfo.IdToken,
                            Email = userInfo.Email,
                            AccountType = AuthTokenType.Google,
                            ShouldRaiseResultEvent = ShouldRaiseResultEvent,
                            StartOfLoginFlow = StartOfLoginFlow
                        });
                        break;
                    case GoogleActionType.DirectLogin:
                        // Same direct-login delegate as the Apple flow, tagged as Google.
                        await _directLoginWithThirdParty(userInfo.Email, userInfo.IdToken, AuthTokenType.Google);
                        break;
                }
            }, onTryAgain: null, memberName: nameof(DoSignInWithGoogleAsync));
        }

        /// <summary>
        /// Calls the Google service directly, without the GetFromApi wrapper the sign-in methods
        /// use.
        /// </summary>
        private async Task DoSignOutWithGoogleAsync()
        {
            await _googleAuthSvc.SignOutAsync();
            Logger.Debug("GSI", "Signed out");
        }
    }
}
