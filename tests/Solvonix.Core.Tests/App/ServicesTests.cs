using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Solvonix.StubServer;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class ServicesTests
    {
        [Fact]
        public async Task ServiceTilesAskForSignInAndContactDetailsThenOpenTheServersPages()
        {
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            var services = host.Find<ServicesViewModel>();
            services.TrainingServiceSelectedCommand.Execute(null);
            host.RunUntilIdle();
            // The training tile sends a guest to sign-in first, so the login screen is already
            // open here.
            SignIn(host, "john@example.com", "Password2!");

            // Training needs an address, which John has not given yet.
            Assert.Null(host.Find<ServicesWebViewViewModel>());
            Assert.True(services.ContactInfoVisible && services.AddressVisible);
            services.AddressLine1Entry.Value = "100 Main St";
            // The city is typed differently from the server's spelling; the saved address takes
            // the server's suggestion.
            services.CityEntry.Value = "Sandiego";
            services.StateEntry.Value = "CA";
            services.ZipEntry.Value = "92101";
            services.SaveContactInfoCommand.Execute(null);
            host.RunUntilIdle();

            // The server knows 92101 as San Diego and suggests it; the chosen suggestion is saved.
            var suggestions = host.Find<LocationSuggestionsViewModel>();
            // Single fails unless the zip gives exactly one suggestion.
            suggestions.ItemSelectedCommand.Execute(suggestions.ListItems.Single());
            host.RunUntilIdle();
            var saved = ShopApp.Server.UserByEmail("john@example.com").Addresses.Single();
            Assert.Equal(("100 Main St", "San Diego"), (saved["street1"].ToString(), saved["city"].ToString()));
            Assert.Equal(ShopApp.Server.BaseUrl + "/web/training", host.Find<ServicesWebViewViewModel>().ServiceUrl);

            services.WalkingServiceSelectedCommand.Execute(null);
            host.RunUntilIdle();
            // Walking shows its legal terms first, and its page opens only after they are
            // accepted.
            host.Find<WagServicesLegalViewModel>().AcceptCommand.Execute(null);
            host.RunUntilIdle();
            var walking = host.Find<ServicesWebViewViewModel>();
            Assert.Equal(ServiceType.Walking, walking.ServiceType);
            Assert.EndsWith("from=walking", walking.ServiceUrl);
            Assert.StartsWith("WAG.1000002.", walking.WagWCSToken);
        }

        [Fact]
        public async Task StoresNearAZipAreListedAndOneOpensWithItsHours()
        {
            var host = await ShopApp.StartAsync();
            host.Find<ShopViewModel>().ViewStoreLocatorCommand.Execute(null);
            host.RunUntilIdle();
            var locator = host.Find<StoreLocatorXFViewModel>();
            // The search field's "done" runs the search with the field's text.
            locator.FindStoresCommand.Execute("92101");
            host.RunUntilIdle();
            var stores = locator.ListItems.OfType<StoreCellViewModel>().ToList();
            // Stores are listed in this order: 1001, 1002, 1003.
            Assert.Equal(new[] { 1001, 1002, 1003 }, stores.Select(s => s.StoreParameterId));

            // An empty search is sent as it is: the server asks for a place, the list and the saved search stay.
            UserDialogs.Alerts.Clear();
            locator.FindStoresCommand.Execute("");
            host.RunUntilIdle();
            Assert.Equal("Location needed", Assert.Single(UserDialogs.Alerts).Title);
            // The same store cells are still listed after the failed search.
            Assert.Equal(stores, locator.ListItems.OfType<StoreCellViewModel>());
            Assert.Equal("92101", Settings.LastStoreLocation.Query);

            locator.ItemSelectedCommand.Execute(stores[0]);
            host.RunUntilIdle();
            var detail = host.Find<StoreDetailXFViewModel>();
            Assert.Equal("Solvonix Downtown San Diego", detail.ViewTitle);
            var hours = detail.ListItems.OfType<StoreHoursCellViewModel>().First();
            Assert.Equal(new[] { "Monday - Saturday 9:00 AM - 9:00 PM", "Sunday 10:00 AM - 7:00 PM" },
                hours.ListItems.OfType<StoreHourCellViewModel>().Select(h => h.Days + " " + h.Times));

            var location = detail.ListItems.OfType<StoreLocationCellViewModel>().Single();
            location.SetStoreCommand.Execute(null);
            host.RunUntilIdle();
            Assert.True(location.IsMyStore);
            Assert.Contains(ShopApp.Server.Events, e => e["name"].ToString() == "my-store-info" && e["personAttributes"]["Preferred Store Number"]?.ToString() == "1001");
        }

        [Fact]
        public async Task OnADeviceThatWritesDecimalsWithACommaTheMapFindsTheStoresAroundIt()
        {
            var host = await ShopApp.StartAsync();
            host.Find<ShopViewModel>().ViewStoreLocatorCommand.Execute(null);
            host.RunUntilIdle();
            var locator = host.Find<StoreLocatorXFViewModel>();
            // The culture is changed only around the drag and restored in finally, so no other
            // test runs with comma decimals. The idle run is inside the try, so the search runs
            // under the German culture. 40234 m is about 25 miles (25 × 1609.34 ≈ 40234).
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The map is dragged to downtown San Diego and shows 25 miles around it.
                locator.MapViewDraggedCommand.Execute(new MapViewRegionChangedArgs { Position = new Xamarin.Essentials.Location(32.7157, -117.1611), Radius = 40234 });
                host.RunUntilIdle();
            }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(new[] { 1001, 1002, 1003 }, locator.ListItems.OfType<StoreCellViewModel>().Select(s => s.StoreParameterId));
        }

        [Fact]
        public async Task APickupItemMovesOnlyToAStoreThatHasEnoughInStock()
        {
            var host = await ShopApp.StartAsync();
            var db = ShopApp.Server;
            var john = db.UserByEmail("john@example.com");
            // An item John chose on the web to pick up at a store; that store has one left, the next one eight.
            Checkout.CartOf(db, john.Id).Lines.Add(new Line { Id = "OI-9", P = db.Product("1010"), Qty = 1, Option = "pick-up-in-store", Store = 1001 });
            // The stock of 1 at store 1001 shows as "low available", and the stock of 8 at store
            // 1002 as "available".
            db.Inventory[(1001, "1010")] = 1;
            db.Inventory[(1002, "1010")] = 8;
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            // The training tile is only a way to reach sign-in.
            host.Find<ServicesViewModel>().TrainingServiceSelectedCommand.Execute(null);
            host.RunUntilIdle();
            SignIn(host, "john@example.com", "Password2!");
            host.Find<MainViewModel>().ShowCartCommand.Execute(true);
            host.RunUntilIdle();

            var item = host.Find<CartViewModel>().ListItems.OfType<CartItemCellViewModel>().Single();
            Assert.True(item.IsBopusItem);
            // The command name is used as it stands on the cell.
            item.ChangeBoupusStoreCmd.Execute(null);
            host.RunUntilIdle();
            var locator = host.Find<StoreInventoryLocatorViewModel>();
            locator.FindStoresCommand.Execute("92101");
            host.RunUntilIdle();
            var stores = locator.ListItems.OfType<StoreCellViewModel>().ToDictionary(s => s.StoreParameterId);
            Assert.Equal("low available", stores[1001].BopusInventoryStatus);
            Assert.Equal("available", stores[1002].BopusInventoryStatus);

            // Clearing the alerts lets the single low-availability alert be checked for this
            // choice alone.
            UserDialogs.Alerts.Clear();
            locator.ItemSelectedCommand.Execute(stores[1001]);
            host.RunUntilIdle();
            Assert.Equal("Low Availability", Assert.Single(UserDialogs.Alerts).Title);
            locator.ItemSelectedCommand.Execute(stores[1002]);
            host.RunUntilIdle();
            // Only the second choice, a store with enough stock, moves the line.
            Assert.Equal(1002, Checkout.CartOf(db, john.Id).Lines.Single().Store);
        }

        [Fact]
        public async Task APushMessageReachesTheInboxAndItsTapOpensIt()
        {
            var host = await ShopApp.StartAsync();
            // The actions name the message MC-7, which the inbox then lists under that id.
            Receive(new Dictionary<string, string> { ["alert"] = "Spa week: 20% off", ["message_id"] = "MC-7", ["actions"] = "{\"^mc\":\"MC-7\"}" });
            // The message is handled before the tap.
            host.RunUntilIdle();

            Tap();
            host.RunUntilIdle();
            Assert.Contains(host.Find<InboxXFViewModel>().MessageList, m => m.MessageId == "MC-7" && m.Title == "Spa week: 20% off");
            Assert.NotNull(host.Find<InboxMessageDetailXFViewModel>());
            Assert.Contains(ShopApp.Server.Events, e => e["name"].ToString() == "Push Notification Tapped" && e["additionalParams"]["message_value"].ToString() == "MC-7");
        }

        [Fact]
        public async Task APushsDeepLinkOpensTheStoreItNames()
        {
            var host = await ShopApp.StartAsync();
            // The link names the store by its page, which ends in store number 1002.
            Receive(new Dictionary<string, string> { ["alert"] = "Meet our groomers", ["actions"] = "{\"^d\":\"https://stores.solvonix.com/ca/san-diego/mission-valley-1002.html\"}" });
            Tap();
            host.RunUntilIdle();
            Assert.Equal("Solvonix Mission Valley", host.Find<StoreDetailXFViewModel>().ViewTitle);
        }

        [Fact]
        public async Task AnAppStoreLinkWithoutAPageSuffixOpensTheStoreItNames()
        {
            var host = await ShopApp.StartAsync();
            var context = Android.App.Application.Context;
            // The link has no ".html" ending and still resolves to the store.
            context.StartActivity(new Android.Content.Intent(context, typeof(Solvonix.Droid.MainActivity))
                { Action = Android.Content.Intent.ActionView, Data = Android.Net.Uri.Parse("https://www.solvonix.com/app/store/mission-valley-1002") });
            host.RunUntil(() => host.Find<StoreDetailXFViewModel>() != null);
            Assert.Equal("Solvonix Mission Valley", host.Find<StoreDetailXFViewModel>().ViewTitle);
        }

        [Fact]
        public async Task AHospitalVisitOpensForTheHospitalChosenInItsLocator()
        {
            var host = await ShopApp.StartAsync();
            SignInFromAccount(host);
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ServicesViewModel>().ZalrinixSelectedCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<ZalrinixVetsViewModel>().HospitalSelectedCommand.Execute(null);
            host.RunUntilIdle();

            // Only the stores with a hospital are listed.
            var locator = host.Find<HospitalStoreLocatorViewModel>();
            locator.FindStoresCommand.Execute("92101");
            host.RunUntilIdle();
            // Assert.Single returns the only listed store: 1003 is the one with a hospital.
            var hospital = Assert.Single(locator.ListItems.OfType<StoreCellViewModel>());
            Assert.Equal(1003, hospital.StoreParameterId);
            locator.ItemSelectedCommand.Execute(hospital);
            host.RunUntil(() => host.Find<HospitalWebViewViewModel>()?.Url != null);
            // The visit page gets the hospital's store as its location and Jane's master id.
            Assert.Equal(ShopApp.Server.BaseUrl + "/web/vetspire?locationId=1003&org=hospital&pgrId=" + ShopApp.Server.UserByEmail("jane@example.com").MasterId,
                host.Find<HospitalWebViewViewModel>().Url);
        }

        [Fact]
        public async Task GroomingIsBookedFromTheSpaClubCardWhosePunchesShowTheirTips()
        {
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ServicesViewModel>().GroomingSelectedCommand.Execute(null);
            host.RunUntilIdle();
            SignIn(host, "jane@example.com", "Password1!");
            host.RunUntil(() => host.Find<SpaClubPunchCardViewModel>()?.ListItems?.Count > 0);
            var card = host.Find<SpaClubPunchCardViewModel>();
            var punch = card.ListItems.OfType<SpaClubPunchCardCellViewModel>().First();
            // The card's tips are shown over its tooltip root (the card is in a tab's container or a container of its own).
            // Jane's curbside status may come up after she signs in, over the card or under it in its own container: she
            // closes it when it hides the card.
            Solvonix.Droid.SpaClubPunchCardFragment Card()
            {
                // Child fragments are searched along with their parents, because the card may sit
                // in a tab's container.
                var top = (AndroidX.Fragment.App.FragmentActivity)Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                var fragments = top.SupportFragmentManager.Fragments.SelectMany(f => f.ChildFragmentManager.Fragments.Prepend(f)).ToList();
                // SingleOrDefault throws if two cards are found at once.
                var card = fragments.OfType<Solvonix.Droid.SpaClubPunchCardFragment>().SingleOrDefault();
                if (card == null)
                    fragments.OfType<Solvonix.Droid.CurbsideStatusFragment>().FirstOrDefault()?.ViewModel.CloseCommand.Execute(null);
                return card;
            }
            host.RunUntil(() => Card() != null);
            // Tips are added to the card fragment's tooltip root, not to the cell views.
            var tips = (Android.Views.ViewGroup)Card().View.FindViewById(Solvonix.Droid.Resource.Id.toolTipViewRoot);

            // A tapped punch shows its tip on its cell; a second tap hides it.
            card.ItemSelectedCommand.Execute(punch);
            host.RunUntilIdle();
            var tip = Assert.IsType<Android.Widget.TextView>(tips.GetChildAt(0));
            // The tip's id is the punch's index plus one, so the first punch (index 0) gets id 1.
            Assert.Equal((1, punch.ToolTipText, punch.ItemIndex + 1), (tips.ChildCount, tip.Text, tip.Id));
            card.ItemSelectedCommand.Execute(punch);
            host.RunUntilIdle();
            Assert.Equal(0, tips.ChildCount);

            card.AppointmentCommand.Execute(null);
            host.RunUntilIdle();

            // No store is known yet (no store chosen, no location): the booking page is asked for without one.
            var grooming = host.Find<GroomingViewXFViewModel>();
            Assert.Equal(ShopApp.Server.BaseUrl + "/web/grooming/book?store_number=", grooming.GroomingUrl);
            grooming.ApptConfirmCommand.Execute(null);
            // Confirmation is set at once, but the booking event reaches the server later, hence
            // the wait.
            Assert.True(grooming.IsConfirmed);
            host.RunUntil(() => ShopApp.Server.Events.Any(e => e["name"].ToString() == "grooming-booked"));
            // Last is used so an earlier booking event cannot be the one checked.
            Assert.Equal("Jane Doe", ShopApp.Server.Events.Last(e => e["name"].ToString() == "grooming-booked")["additionalParams"]["Customer Name"].ToString());
        }

        [Fact]
        public async Task GroomingAppointmentsOpenFromTheAccountWithTheServersPage()
        {
            var host = await ShopApp.StartAsync();
            SignInFromAccount(host);
            var profile = host.Find<ProfileViewModel>();
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.Title == "Grooming Appointments"));
            host.RunUntilIdle();
            Assert.Equal(ShopApp.Server.BaseUrl + "/web/grooming/manage", host.Find<OnlineGroomingAppointmentsXFViewModel>().GroomingAppointmentsUrl);
        }

        [Fact]
        public async Task LinksOpenTheServiceAndTheCategoryTheyName()
        {
            var host = await ShopApp.StartAsync();
            // Android hands a link matching one of MainActivity's intent filters to the running MainActivity.
            var context = Android.App.Application.Context;
            void Link(string url) => context.StartActivity(new Android.Content.Intent(context, typeof(Solvonix.Droid.MainActivity))
                { Action = Android.Content.Intent.ActionView, Data = Android.Net.Uri.Parse(url) });
            // A guest following a service link is sent to sign-in first, with services as where
            // the flow started.
            Link("https://www.solvonix.com/shop/PetcoServicesBookDogTrainingView");
            host.RunUntil(() => host.Find<LoginViewModel>() != null);
            Assert.Equal(LoginSource.Services, host.Find<LoginViewModel>().Parameter.StartOfLoginFlow);
            SignIn(host, "jane@example.com", "Password1!");
            host.RunUntil(() => host.Find<ServicesWebViewViewModel>() != null);
            Assert.Equal(ServiceType.Training, host.Find<ServicesWebViewViewModel>().ServiceType);

            // A category link names the category by its slug.
            Link("https://www.solvonix.com/category/cat/cat-food");
            // The products arrive after the list screen opens.
            host.RunUntil(() => host.Find<ProductListViewModel>()?.ListItems?.OfType<ProductCellViewModel>().Any() == true);
            Assert.Equal(new[] { "Whisker Indoor Adult Dry Cat Food, 7 lb", "Whisker Salmon Pate Wet Cat Food, 3 oz" },
                host.Find<ProductListViewModel>().ListItems.OfType<ProductCellViewModel>().Select(p => p.BrandAndProductName.ProductName));
        }

        // Firebase hands the app a message of the push SDK.
        static void Receive(Dictionary<string, string> push)
        {
            // The key is added to the caller's dictionary, which is changed in place.
            push["com.elnonix.push"] = "1";
            new Solvonix.Droid.SolvonixFirebaseMessagingService().OnMessageReceived(new Firebase.Messaging.RemoteMessage(push));
        }

        // The user taps the newest notification.
        static void Tap()
        {
            var manager = ElnoNix.UAirship.Shared().PushManager;
            // Last is the most recently posted notification.
            manager.OpenNotification(manager.PostedNotifications.Last());
        }

        static void SignInFromAccount(AndroidHost host)
        {
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ProfileViewModel>().ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntilIdle();
            SignIn(host, "jane@example.com", "Password1!");
        }

        static void SignIn(AndroidHost host, string email, string password)
        {
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = email;
            login.PasswordEntry.Value = password;
            login.LoginCommand.Execute(null);
            host.RunUntilIdle();
            // Jane's order waiting at the curbside is shown to her once signed in: she closes it when it is in front (a
            // screen the sign-in goes on to may already stand over it).
            var top = (AndroidX.Fragment.App.FragmentActivity)Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            (top.SupportFragmentManager.Fragments.LastOrDefault() as Solvonix.Droid.CurbsideStatusFragment)?.ViewModel.CloseCommand.Execute(null);
            host.RunUntilIdle();
        }
    }
}
