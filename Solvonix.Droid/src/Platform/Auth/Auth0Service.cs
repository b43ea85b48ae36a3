/*
 * Wraps the Auth0 OIDC client for login, signup, token refresh, logout and account linking. Each
 * operation builds a new client from AppSettings.Auth0Config, using a browser chosen by the
 * library unless a caller supplies one. Account linking first opens the configured link page in a
 * Custom Tab through SessionBrowser and waits for the app callback URL. Only if that succeeds does
 * it run a normal login with the same browser.
 */
using Android.Content;
using Auth0.OidcClient;
using AndroidX.Browser.CustomTabs;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Http;
using Solvonix.Core.Entities.Models.Services.Dependency;
using System;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Android.Net;
using IdentityModel.OidcClient.Results;
using Android.Runtime;
using Xamarin.Forms;
using Solvonix.Core.Entities.Extensions;

namespace Solvonix.Droid.Platform.Auth
{
    /// <summary>
    /// Browser used for account linking that opens the authorize URL in a Chrome Custom Tab.
    /// </summary>
    public class SessionBrowser : AndroidBrowserBase
    {
        public SessionBrowser(Context context = null) : base(context) { }

        protected override void OpenBrowser(Android.Net.Uri uri, Context context = null)
        {
            var uriSource = uri;

            // Both the builder and the built intent are disposed once the tab has been launched.
            using (var customTabsIntent = new CustomTabsIntent.Builder())
                using (var uriBldr = customTabsIntent.Build())
                {
                // NewTask lets the tab start from a non-activity context, and NoHistory keeps it
                // out of the back stack once the user leaves it.
                if (IsNewTask)
                        uriBldr.Intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.NoHistory);

                    uriBldr.LaunchUrl(context, uriSource);
                }
        }
    }

    public class Auth0Service : IAuth0Service
    {
        /// <summary>
        /// True only between the start and the end of LoginAsync.
        /// </summary>
        bool _isAuthenticating;
        public bool IsAuthenticating => _isAuthenticating;

        /// <summary>
        /// Runs an interactive login and returns the library's LoginResult. isSignup only changes
        /// which screen opens first: true sends screen_hint "signup", false sends "login".
        /// </summary>
        public async Task<LoginResult> LoginAsync(bool isSignup = false)
        {
            _isAuthenticating = true;

            // 1. Prepare
            var (client, config) = await CreateClientAndConfigAsync();

            // 2. Specify other options
            var options = new
            {
                audience = config.Auth0Audience,
                prompt = "login",
                screen_hint = isSignup ? "signup" : "login"
            };

            // 2. Initiate authentication + handle the authentication result
            LoginResult result = await client.LoginAsync(options);

            _isAuthenticating = false;

            return result;
        }

        public async Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken)
        {
            (var client, _) = await CreateClientAndConfigAsync();

            // Refresh needs no user interaction, so the browser on the new client goes unused.
            return await client.RefreshTokenAsync(refreshToken);
        }

        public async Task<bool> LogoutAsync()
        {
            // 1. Prepare
            var (client, config) = await CreateClientAndConfigAsync();

            // 2. Specify other options
            var options = new
            {
                audience = config.Auth0Audience
            };

            // federated false ends only the Auth0 session, not the upstream identity provider's.
            // The method reports true only when the browser result is Success.
            var result = await client.LogoutAsync(federated: false, options);
            return result == BrowserResultType.Success;
        }

        public async Task<LoginResult> PerformAccountLinkingAsync(string encryptedEmail, string provider)
        {
            // The same browser instance serves both the link page and the login that follows.
            var sessionBrowser = new SessionBrowser(Xamarin.Essentials.Platform.CurrentActivity);

            var (client, config) = await CreateClientAndConfigAsync(sessionBrowser);

            // 1. Prepare
            string callbackUrl = $"{AppInfo.PackageName}://{config.Auth0Domain}/android/{AppInfo.PackageName}/callback";

            // The configured link URL must already contain a query string, since the extra
            // parameters are appended starting with "&".
            string accountLinkUrl = config.Auth0AccountLinkUrl + "&raccountLinkToken=" + encryptedEmail + "&socialLoginChannel=" + provider + "&redirectURi=" + callbackUrl;

            // Completes when the tab is redirected to callbackUrl, or when the user cancels or the
            // browser fails.
            var result = await sessionBrowser.InvokeAsync(new BrowserOptions(accountLinkUrl, callbackUrl));

            // Any non-Success result, such as a user cancel, becomes a LoginResult whose error is
            // the result type's name, and no login is attempted.
            if (result.ResultType != BrowserResultType.Success)
            {
                return new LoginResult(result.ResultType.ToString());
            }

            // 2. Specify other options
            var options = new
            {
                audience = config.Auth0Audience
            };
            
            // 2. Initiate authentication + handle the authentication result
            return await client.LoginAsync(options);
        }

        /// <summary>
        /// Contains no awaits, so it completes synchronously. The config is returned together with
        /// the client so callers can read the audience and domain.
        /// </summary>
        private async Task<Tuple<Auth0Client, Auth0Config>> CreateClientAndConfigAsync(IBrowser browser = null)
        {
            var auth0Config = AppSettings.Auth0Config;

            var options = new Auth0ClientOptions
            {
                Domain = auth0Config.Auth0Domain,
                ClientId = auth0Config.Auth0ClientId,
                Scope = auth0Config.Auth0Scopes,
                Browser = browser ?? new Auth0.OidcClient.AutoSelectBrowser(Xamarin.Essentials.Platform.CurrentActivity)
            };

            // 3. Create a client for performing the authentication operations
            var client = new Auth0Client(options);

            return new Tuple<Auth0Client, Auth0Config>(client, auth0Config);
        }
    }
}
