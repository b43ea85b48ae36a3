using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ElnoNix.NETStandard;
using ElnoNix.NETStandard.MessageCenter;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Xunit;
using Strings = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core.Tests.App
{
    /// <summary>The account tab of a signed-in user (john, an account with nothing yet) and the screens it opens.</summary>
    [Collection(EnvironmentCollection.Name)]
    public class AccountTests
    {
        [Fact]
        public async Task EditingTheNameEmailAndPasswordChangesThemOnTheServer()
        {
            var (host, profile) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");
            var summary = Assert.Single(profile.ListItems.OfType<ProfileSummaryCellViewModel>());
            Assert.Equal(("john smith", "john@example.com"), (summary.UserName, summary.UserEmail));

            // The toolbar's edit item (ProfileFragment.EditClicked); the name is the Pals address's.
            profile.EditCommand.Execute(null);
            host.RunUntil(() => host.Find<EditProfileXFViewModel>()?.EmailAddress != null);
            var edit = host.Find<EditProfileXFViewModel>();
            edit.SelectAddressCommand.Execute(null);
            host.RunUntil(() => host.Find<AddressDetailViewXFViewModel>() != null);
            var pals = host.Find<AddressDetailViewXFViewModel>();
            Assert.Equal(("John", "Smith"), (pals.FirstNameEntry.Value, pals.LastNameEntry.Value));
            pals.FirstNameEntry.Value = "Johnny";
            (pals.AddressLine1Entry.Value, pals.CityEntry.Value, pals.StateEntry.Value, pals.ZipEntry.Value) = ("12 Oak St", "San Diego", "CA", "92101");
            pals.SaveCommand.Execute(null);
            host.RunUntil(() => edit.FullName == "Johnny Smith");
            Assert.Equal(("Johnny", "12 Oak St"), (user.First, edit.Address1));

            // Each change is saved with the toolbar's save item (the fragments' SaveClicked).
            edit.EditEmailCommand.Execute(null);
            host.RunUntil(() => host.Find<ChangeEmailXFViewModel>() != null);
            var email = host.Find<ChangeEmailXFViewModel>();
            email.NewEmail.Value = email.ConfirmEmail.Value = "johnny@example.com";
            email.SaveCommand.Execute(null);
            host.RunUntil(() => edit.EmailAddress == "johnny@example.com");
            Assert.Equal("johnny@example.com", user.Email);

            edit.EditPasswordCommand.Execute(null);
            host.RunUntil(() => host.Find<ChangePasswordXFViewModel>()?.NewPassword != null);
            var password = host.Find<ChangePasswordXFViewModel>();
            password.CurrentPassword.Value = "Password2!";
            password.NewPassword.PasswordEntry.Value = password.NewPassword.ConfirmEntry.Value = "Kibble2025";
            password.SaveCommand.Execute(null);
            host.RunUntil(() => user.Password == "Kibble2025");

            host.RunUntil(() => profile.ListItems.OfType<ProfileSummaryCellViewModel>().Single().UserName == "johnny smith");
            Assert.Equal("johnny@example.com", profile.ListItems.OfType<ProfileSummaryCellViewModel>().Single().UserEmail);
            Assert.Empty(UserDialogs.Alerts);
        }

        [Fact]
        public async Task AWrongPasswordChangesNeitherThePasswordNorTheEmail()
        {
            var (host, profile) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");
            profile.EditCommand.Execute(null);
            host.RunUntil(() => host.Find<EditProfileXFViewModel>()?.EmailAddress != null);
            var edit = host.Find<EditProfileXFViewModel>();
            void SaveAndExpectRefusal(MvvmCross.Commands.IMvxCommand save)
            {
                var alerts = UserDialogs.Alerts.Count;
                save.Execute(null);
                host.RunUntil(() => UserDialogs.Alerts.Count > alerts);
                Assert.Equal(alerts + 1, UserDialogs.Alerts.Count);
                Assert.Equal(("Sign In Failed", "The email or password you entered is incorrect."), (UserDialogs.Alerts.Last().Title, UserDialogs.Alerts.Last().Message.Trim()));
            }

            // The password screen's two view models each ask for the current password.
            edit.EditPasswordCommand.Execute(null);
            host.RunUntil(() => host.Find<ChangePasswordXFViewModel>()?.NewPassword != null && host.Find<ChangePasswordViewModel>()?.NewPassword != null);
            var xfPassword = host.Find<ChangePasswordXFViewModel>();
            xfPassword.CurrentPassword.Value = "Password9!";
            xfPassword.NewPassword.PasswordEntry.Value = xfPassword.NewPassword.ConfirmEntry.Value = "Kibble2025";
            SaveAndExpectRefusal(xfPassword.SaveCommand);
            var password = host.Find<ChangePasswordViewModel>();
            password.CurrentPassword.Value = "Password9!";
            password.NewPassword.PasswordEntry.Value = password.NewPassword.ConfirmEntry.Value = "Kibble2025";
            SaveAndExpectRefusal(password.SaveCommand);
            Assert.Equal("Password2!", user.Password);

            // The email screen's own view model asks for the password too; the right one saves.
            edit.EditEmailCommand.Execute(null);
            host.RunUntil(() => host.Find<ChangeEmailViewModel>()?.Email == "john@example.com");
            var email = host.Find<ChangeEmailViewModel>();
            (email.NewEmail.Value, email.ConfirmEmail.Value, email.PasswordEntry.Value) = ("johnny@example.com", "johnny@example.com", "Password9!");
            SaveAndExpectRefusal(email.SaveCommand);
            Assert.Equal("john@example.com", user.Email);
            email.PasswordEntry.Value = "Password2!";
            email.SaveCommand.Execute(null);
            host.RunUntil(() => user.Email == "johnny@example.com");
            Assert.Equal("johnny@example.com", user.Email);
        }

        [Fact]
        public async Task CommunicationPreferencesChangeOnTheServer()
        {
            var (host, profile) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");
            var prefs = Open<CommunicationPreferencesXFViewModel>(host, profile, "profile-communication");
            var sms = prefs.ListItems.OfType<ToggleCellViewModel>().Single(t => t.Title == "Order updates by text message");
            Assert.False(sms.On);

            sms.On = true;
            host.RunUntil(() => user.Comms["SMS_ORDER_UPDATES"]);
            Assert.True(user.Comms["EMAIL_PROMOTIONS"]);

            prefs.ItemSelectedCommand.Execute(prefs.ListItems.OfType<MediumIconDetailNavigationCellViewModel>().Single());
            host.RunUntil(() => !user.Comms.Values.Any(on => on));
            Assert.DoesNotContain(user.Comms.Values, on => on);
            host.RunUntil(() => prefs.ListItems.OfType<ToggleCellViewModel>().All(t => !t.On));
            Assert.All(prefs.ListItems.OfType<ToggleCellViewModel>(), t => Assert.False(t.On));
        }

        [Fact]
        public async Task AnAddressIsAddedEditedAndDeletedAndABlankStreetIsRefused()
        {
            var (host, profile) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");
            var book = Open<AddressBookListViewXFViewModel>(host, profile, "profile-addressbook");
            Assert.Empty(book.ListItems);

            // The toolbar's add item (AddressBookListFragment) runs the list's own add command.
            host.Find<AddressBookListViewModel>().AddCommand.Execute(null);
            host.RunUntil(() => host.Find<AddressDetailViewXFViewModel>() != null);
            var detail = host.Find<AddressDetailViewXFViewModel>();
            (detail.FirstNameEntry.Value, detail.LastNameEntry.Value, detail.CityEntry.Value) = ("John", "Smith", "Austin");
            (detail.StateEntry.Value, detail.ZipEntry.Value, detail.PhoneEntry.Value) = ("TX", "78701", "5125550123");
            detail.SaveCommand.Execute(null);
            host.RunUntil(() => UserDialogs.Alerts.Any());
            var alert = Assert.Single(UserDialogs.Alerts);
            Assert.Equal((Strings.Invalid_Entries, Strings.please_correct_invalid_entries), (alert.Title, alert.Message));
            Assert.Empty(user.Addresses);

            detail.AddressLine1Entry.Value = "500 Congress Ave";
            detail.SaveCommand.Execute(null);
            host.RunUntil(() => book.ListItems.Count == 1);
            Assert.Equal("500 Congress Ave", Assert.Single(user.Addresses)["street1"].ToString());

            book.ItemSelectedCommand.Execute(book.ListItems.Single());
            host.RunUntil(() => host.Find<AddressDetailViewXFViewModel>() != detail);
            detail = host.Find<AddressDetailViewXFViewModel>();
            detail.AddressLine2Entry.Value = "Suite 9";
            detail.SaveCommand.Execute(null);
            host.RunUntil(() => user.Addresses.Single()["street2"]?.ToString() == "Suite 9");

            book.ItemSelectedCommand.Execute(book.ListItems.Single());
            host.RunUntil(() => host.Find<AddressDetailViewXFViewModel>() != detail);
            detail = host.Find<AddressDetailViewXFViewModel>();
            UserDialogs.ConfirmAnswer = true;
            try
            {
                detail.DeleteCommand.Execute(null);
                host.RunUntil(() => book.ListItems.Count == 0);
            }
            finally
            {
                UserDialogs.ConfirmAnswer = false;
            }
            Assert.Empty(user.Addresses);
            Assert.Empty(book.ListItems);
        }

        [Fact]
        public async Task ACardIsAddedToTheWallet()
        {
            var (host, profile) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");
            var wallet = Open<WalletListViewXFViewModel>(host, profile, "profile-wallet");
            Assert.Empty(wallet.ListItems);

            // The toolbar's add item (WalletListFragment) runs the list's own add command.
            host.Find<WalletListViewModel>().AddCommand.Execute(null);
            host.RunUntil(() => host.Find<PaymentMethodDetailXFViewModel>() != null);
            var card = host.Find<PaymentMethodDetailXFViewModel>();
            (card.NameEntry.Value, card.CardNumberEntry.Value, card.CvvEntry.Value) = ("John Smith", "4111111111111111", "123");
            card.ExpireEntry.SetYear(DateTime.Today.Year + 3);
            card.ExpireEntry.SetMonth(7);
            (card.AddressLine1Entry.Value, card.CityEntry.Value, card.StateEntry.Value, card.ZipEntry.Value) = ("500 Congress Ave", "Austin", "TX", "78701");
            card.SaveCommand.Execute(null);
            host.RunUntil(() => wallet.ListItems.Count == 1);

            var saved = Assert.Single(user.Payments);
            Assert.Equal(("1111", "VISA", "John Smith"), (saved["mask"].ToString(), saved["paymentMethodType"].ToString(), saved["fullName"].ToString()));
            Assert.Equal("1111", ((PaymentMethodParameter)wallet.ListItems.OfType<CardCellViewModel>().Single().ParameterValue).PaymentMethod.Mask);
        }

        [Fact]
        public async Task TheInboxListsTheMessagesTheMessagingSdkHolds()
        {
            var id = "MSG-" + Guid.NewGuid().ToString("N");
            Airship.Instance.Receive(new Message { MessageId = id, Title = "Treats are 20% off", SentDate = DateTime.UtcNow });
            var (host, profile) = await SignInAsync();

            // The toolbar's inbox item (ProfileFragment.InboxClicked).
            profile.InboxCommand.Execute(null);
            host.RunUntil(() => host.Find<InboxXFViewModel>()?.MessageList != null);
            var inbox = host.Find<InboxXFViewModel>();
            Assert.Equal(Airship.Instance.InboxMessages.Select(m => m.MessageId), inbox.MessageList.Select(m => m.MessageId));
            var message = inbox.MessageList.Single(m => m.MessageId == id);
            Assert.Equal(("Treats are 20% off", true), (message.Title, message.Unread));

            inbox.OpenMessageCommand.Execute(message);
            host.RunUntil(() => host.Find<InboxMessageDetailXFViewModel>()?.MessageTitle != null);
            Assert.Equal("Treats are 20% off", host.Find<InboxMessageDetailXFViewModel>().MessageTitle);
        }

        [Fact]
        public async Task LegalInformationListsTheServersLinksLessThePromotionTerms()
        {
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntil(() => host.Find<ProfileViewModel>()?.ListItems != null);
            var help = Open<HelpViewXFViewModel>(host, host.Find<ProfileViewModel>(), "profile-legal-help");

            var links = help.ListItems.OfType<OpenUrlCellViewModel>().ToList();
            Assert.Equal(new[] { "Terms and Conditions", "Privacy Policy", "Pals Rewards Terms", "Accessibility" }, links.Select(l => l.Title));
            Assert.EndsWith("/legal/accessibility", links.Last().Url);
            Assert.Equal((5, 5), (links.Last().CurrentItemIndex, links.Last().TotalItemsCount));
            Assert.IsType<VersionCellViewModel>(help.ListItems.Last());
        }

        [Fact]
        public async Task ANewPushTokenIsRegisteredForTheSignedInUser()
        {
            var (host, _) = await SignInAsync();
            var user = ShopApp.Server.UserByEmail("john@example.com");

            // Firebase hands the head's messaging service a new token.
            new Solvonix.Droid.SolvonixFirebaseMessagingService().OnNewToken("fcm-token-7");
            host.RunUntil(() => user.PushTokens.Any());
            var token = Assert.Single(user.PushTokens);
            Assert.Equal(("fcm-token-7", "android"), (token["token"].ToString(), token["os"].ToString()));
        }

        /// <summary>Signs john in from the account tab; the tab then shows his profile.</summary>
        static async Task<(AndroidHost, ProfileViewModel)> SignInAsync()
        {
            lock (UserDialogs.Alerts) UserDialogs.Alerts.Clear();
            var host = await ShopApp.StartAsync();
            host.SignInFromAccount("john@example.com", "Password2!");
            return (host, host.Find<ProfileViewModel>());
        }

        /// <summary>Selects the account tab's row with this tag and gives the screen shown for it once loaded.</summary>
        static T Open<T>(AndroidHost host, ProfileViewModel profile, string tag) where T : BaseListViewModel
        {
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.TrackingTag == tag));
            host.RunUntil(() => host.Find<T>()?.ListItems != null);
            return host.Find<T>();
        }
    }
}
