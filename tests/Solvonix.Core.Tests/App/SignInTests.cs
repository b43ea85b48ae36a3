using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.Gms.Auth.Api.SignIn;
using MvvmCross;
using MvvmCross.Navigation;
using Solvonix.Core.Tests.SAL;
using Solvonix.DataObjects;
using Solvonix.Host;
using Solvonix.SAL;
using Xunit;
using Strings = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class SignInTests
    {
        [Fact]
        public async Task SignInShowsTheUserOnTheAccountTabAndSignOutClearsTheSession()
        {
            var (host, login) = await OpenLoginAsync();
            login.LoginCommand.Execute(null);
            // Signing in with empty fields is refused with the invalid-entries alert before any
            // request.
            host.RunUntil(() => UserDialogs.Alerts.Any());
            Assert.Equal((Strings.Invalid_Entries, Strings.please_correct_invalid_entries), (UserDialogs.Alerts[0].Title, UserDialogs.Alerts[0].Message));

            SignIn(host, login, "jane@example.com", "wrong");
            // The second alert is the wrong-password one. Trim drops surrounding whitespace from
            // the message so only its text is compared.
            Assert.Equal(("Sign In Failed", "The email or password you entered is incorrect."), (UserDialogs.Alerts[1].Title, UserDialogs.Alerts[1].Message.Trim()));
            Assert.False(Account.IsUserLoggedIn);

            SignIn(host, login, "jane@example.com", "Password1!");
            // Her pick-up order is ready: its status shows once the login has closed.
            Assert.NotNull(host.Find<CurbsideStatusViewModel>());
            var profile = host.Find<ProfileViewModel>();
            var summary = Assert.Single(profile.ListItems.OfType<ProfileSummaryCellViewModel>());
            Assert.Equal(("jane doe", "jane@example.com"), (summary.UserName, summary.UserEmail));

            // ConfirmAnswer is static, so it is set back in finally; a later test would otherwise
            // have every confirm dialog answered yes.
            UserDialogs.ConfirmAnswer = true;
            try
            {
                // The sign-out cell is picked by its tracking tag.
                profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.TrackingTag == "profile-signout"));
                host.RunUntil(() => profile.ListItems.OfType<GuestProfileCellViewModel>().Any());
            }
            finally
            {
                UserDialogs.ConfirmAnswer = false;
            }
            Assert.Single(profile.ListItems.OfType<GuestProfileCellViewModel>());
            Assert.False(Account.IsUserLoggedIn);
            // After sign-out the stored session may be gone altogether, so a missing session also
            // passes.
            Assert.Null((await StoredSessionAsync())?.Username);
        }

        [Fact]
        public async Task ForgotPasswordSendsTheResetForTheEnteredEmail()
        {
            var (host, login) = await OpenLoginAsync();
            login.EmailEntry.Value = "john@example.com";
            login.ForgotPasswordCommand.Execute(null);
            host.RunUntil(() => host.Find<ForgotPasswordViewModel>() != null);
            var forgot = host.Find<ForgotPasswordViewModel>();
            Assert.Equal("john@example.com", forgot.EmailEntry.Value);

            forgot.ContinueButtonCommand.Execute(null);
            host.RunUntil(() => UserDialogs.Alerts.Any());
            // The reset is checked on the test server's event log, by event name and email.
            Assert.Contains(ShopApp.Server.Events, e => e["name"]?.ToString() == "password-reset-sent" && e["email"]?.ToString() == "john@example.com");
            Assert.Equal($"{Strings.An_email_with_instructions_is_on_its_way_to} john@example.com", Assert.Single(UserDialogs.Alerts).Message);
        }

        [Fact]
        public async Task CreateAccountShowsTheTermsThenRegistersAndSignsIn()
        {
            var (host, login) = await OpenLoginAsync();
            login.ContinueCommand.Execute(null);
            host.RunUntil(() => host.Find<UserRequestViewModel>() != null);
            var form = host.Find<UserRequestViewModel>();
            // Opens the terms of use directly, by the same policy key the form uses.
            form.ShowPolicy(UserRequestViewModel.policy_use);
            host.RunUntil(() => host.Find<TermsAndConditionsViewModel>() != null);
            var terms = host.Find<TermsAndConditionsViewModel>();
            Assert.Equal(UserRequestViewModel.policy_use_text, terms.ViewTitle);
            Assert.EndsWith("/terms-of-use.html?channel=mobile", terms.Url);

            form.FirstNameEntry.Value = "Ann";
            form.LastNameEntry.Value = "Lee";
            form.EmailEntry.Value = "ann@example.com";
            form.PasswordEntry.Value = "Secret123";
            form.CreateCommand.Execute(null);
            // The wait ends only when the user is signed in and the first intro step has been
            // shown twice.
            host.RunUntil(() => Account.IsUserLoggedIn && host.Shown.OfType<IntroStep1ViewModel>().Count() == 2);

            var user = ShopApp.Server.UserByEmail("ann@example.com");
            // The server record holds the first name, last name and password exactly as typed into
            // the form.
            Assert.Equal(("Ann", "Lee", "Secret123"), (user.First, user.Last, user.Password));
            Assert.Equal("ann@example.com", (await StoredSessionAsync()).Username);
        }

        [Fact]
        public async Task EmailLookupSendsAKnownEmailToSignIn()
        {
            // Nothing in the app opens the e-mail look-up (the carts' ShowEmailLookup is never called), so it is opened directly.
            var host = await ShopApp.StartAsync();
            // The navigation task is discarded, not awaited; RunUntil drives the app until the
            // screen is found.
            _ = Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<EmailLookupViewModel>();
            host.RunUntil(() => host.Find<EmailLookupViewModel>() != null);
            var lookup = host.Find<EmailLookupViewModel>();
            lookup.EmailEntry.Value = "jane@example.com";
            lookup.ContinueCommand.Execute(null);
            // Waits for either screen, so a known email going to checkout fails the check below
            // rather than hanging.
            host.RunUntil(() => host.Find<LoginViewModel>() != null || host.Find<CheckoutViewModel>() != null);

            Assert.Null(host.Find<CheckoutViewModel>());
            var login = host.Find<LoginViewModel>();
            Assert.Equal("jane@example.com", login.EmailEntry.Value);
            // A known email leads to sign-in without the guest option.
            Assert.False(login.IsContinueAsGuestVisible);
        }

        [Fact]
        public async Task GoogleSignInForANewEmailCreatesAnAccountLinkedToIt()
        {
            var (host, login) = await OpenLoginAsync();
            Assert.True(login.SignInWithThirdParty.SignInWithGoogleVisible);
            login.SignInWithThirdParty.SignInWithGoogleCommand.Execute(null);
            host.RunUntilIdle();
            // With no Google account chosen, the command ends without opening the create-account
            // screen.
            Assert.Null(host.Find<ThirdPartyCreateAccountViewModel>());

            // ChosenAccount is static, so it is cleared in finally; otherwise later tests would
            // sign in with it.
            GoogleSignIn.ChosenAccount = new GoogleSignInAccount("sam@example.com", "Sam", "Hill");
            try
            {
                login.SignInWithThirdParty.SignInWithGoogleCommand.Execute(null);
                host.RunUntil(() => host.Find<ThirdPartyCreateAccountViewModel>() != null);
                var create = host.Find<ThirdPartyCreateAccountViewModel>();
                Assert.Equal(("Sam Hill", "sam@example.com"), (create.Name, create.Email));
                create.CreateAccountCommand.Execute(null);
                host.RunUntil(() => Account.IsUserLoggedIn);
            }
            finally
            {
                GoogleSignIn.ChosenAccount = null;
            }
            var user = ShopApp.Server.UserByEmail("sam@example.com");
            // An account made through Google has no password and is linked by its Google record.
            Assert.Equal(("Sam", "Hill", (string)null), (user.First, user.Last, user.Password));
            Assert.NotNull(user.Google);
            Assert.Equal(AuthTokenType.Google, (await StoredSessionAsync()).AuthTokenType);
        }

        [Fact]
        public async Task GoogleSignInForAKnownEmailConnectsItWithThePassword()
        {
            var (host, login) = await OpenLoginAsync();
            GoogleSignIn.ChosenAccount = new GoogleSignInAccount("john@example.com", "John", "Smith");
            try
            {
                login.SignInWithThirdParty.SignInWithGoogleCommand.Execute(null);
                // A known email goes to the connect screen, which asks for the existing password
                // before linking.
                host.RunUntil(() => host.Find<ThirdPartyConnectAccountViewModel>() != null);
                var connect = host.Find<ThirdPartyConnectAccountViewModel>();
                Assert.Equal("john@example.com", connect.Email);
                connect.PasswordEntry.Value = "Password2!";
                connect.ConnectAccountsCommand.Execute(null);
                host.RunUntil(() => Account.IsUserLoggedIn);
            }
            finally
            {
                GoogleSignIn.ChosenAccount = null;
            }
            Assert.NotNull(ShopApp.Server.UserByEmail("john@example.com").Google);
            Assert.Equal("john@example.com", (await StoredSessionAsync()).Username);
        }

        [Fact]
        public async Task AnExpiredSessionIsRenewedWithTheStoredCredentialsAtTheNextStart()
        {
            var (host, login) = await OpenLoginAsync();
            SignIn(host, login, "john@example.com", "Password2!");
            var session = await StoredSessionAsync();
            var expired = session.AccessToken;
            // Setting LastUpdated back an hour makes the stored session invalid, as the assertion
            // below confirms; storing it under the same key replaces the old session.
            session.LastUpdated = DateTime.UtcNow.AddHours(-1);
            await Mvx.IoCProvider.Resolve<ISecureAccessTokenStorageProvider>().StoreSecureObject(SessionKey, session, true);
            Assert.False(session.IsValid());

            // A new launch reads the expired session and is expected to renew it with the stored
            // credentials before the profile shows.
            var again = ShopApp.Launch();
            again.RunUntil(() => again.Find<MainViewModel>() != null);
            again.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            again.RunUntil(() => again.Find<ProfileViewModel>()?.ListItems?.OfType<ProfileSummaryCellViewModel>().Any() == true);

            Assert.Equal("john@example.com", again.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Single().UserEmail);
            var renewed = await StoredSessionAsync();
            Assert.True(renewed.IsValid());
            Assert.NotEqual(expired, renewed.AccessToken);
            // The text before the first ':' in the access token is the key of the session on the
            // test server.
            Assert.Equal("john@example.com", ShopApp.Server.Sessions[renewed.AccessToken.Split(':')[0]].User.Email);
        }

        static IAccountService Account => Mvx.IoCProvider.Resolve<IAccountService>();

        /// <summary>
        /// Sessions are stored under the OAuth URL of the current environment.
        /// </summary>
        static string SessionKey => AppConfig.Environment.APIConfiguration.AuthCredentials.OAuthUrl;

        static Task<UserSession> StoredSessionAsync() =>
            Mvx.IoCProvider.Resolve<ISecureAccessTokenStorageProvider>().RetrieveSecureObject<UserSession>(SessionKey, true);

        /// <summary>A guest opens the account tab and taps sign in.</summary>
        static async Task<(AndroidHost, LoginViewModel)> OpenLoginAsync()
        {
            // The alert list is static; clearing it lets the tests read Alerts[0] and Alerts[1] as
            // their own first and second alerts.
            lock (UserDialogs.Alerts) UserDialogs.Alerts.Clear();
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntil(() => host.Find<ProfileViewModel>()?.ListItems != null);
            host.Find<ProfileViewModel>().ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntil(() => host.Find<LoginViewModel>() != null);
            return (host, host.Find<LoginViewModel>());
        }

        static void SignIn(AndroidHost host, LoginViewModel login, string email, string password)
        {
            // The count is taken first, so the wait ends only on an alert raised by this sign-in,
            // or when the profile summary shows after a successful one.
            var alerts = UserDialogs.Alerts.Count;
            login.EmailEntry.Value = email;
            login.PasswordEntry.Value = password;
            login.LoginCommand.Execute(null);
            host.RunUntil(() => UserDialogs.Alerts.Count > alerts || host.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Any());
        }
    }
}
