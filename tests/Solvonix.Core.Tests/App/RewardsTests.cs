using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class RewardsTests
    {
        // Jane has picked up her order here: its curbside status would otherwise pop up over what she opens after signing in.
        static async Task<AndroidHost> StartAsync()
        {
            var host = await ShopApp.StartAsync();
            ShopApp.Server.Orders.Single(o => o.Id == "78000103").Status = "Picked up";
            return host;
        }

        // Account tab, Sign In, then the signed-in profile.
        static ProfileViewModel SignIn(AndroidHost host)
        {
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            // Both the profile and its list may not exist yet while the account tab loads, hence
            // the null checks.
            host.RunUntil(() => host.Find<ProfileViewModel>()?.ListItems?.OfType<GuestProfileCellViewModel>().Any() == true);
            host.Find<ProfileViewModel>().ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntil(() => host.Find<LoginViewModel>() != null);
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = "jane@example.com";
            login.PasswordEntry.Value = "Password1!";
            login.LoginCommand.Execute(null);
            // The summary cell appears only once sign-in has finished.
            host.RunUntil(() => host.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Any());
            return host.Find<ProfileViewModel>();
        }

        /// <summary>
        /// Single throws unless exactly one navigation cell leads to the screen.
        /// </summary>
        static void Open(ProfileViewModel profile, System.Type screen) =>
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.ViewModelDestination == screen));

        static PalsRewardOfferListXFViewModel OpenPalsRewards(AndroidHost host)
        {
            Open(SignIn(host), typeof(PalsRewardOfferListViewModel));
            // The offers load after the screen opens; the wait ends once the list has items.
            host.RunUntil(() => host.Find<PalsRewardOfferListXFViewModel>()?.ListItems?.Count > 0);
            return host.Find<PalsRewardOfferListXFViewModel>();
        }

        [Fact]
        public async Task APalsOfferIsLoadedOntoTheAccount()
        {
            var host = await StartAsync();
            var list = OpenPalsRewards(host);

            var offers = list.ListItems.OfType<PalsRewardOfferCellXFViewModel>().ToList();
            // The first offer can still be loaded, the second already is. One further offer is
            // held behind "view more".
            Assert.Equal(new[] { "Load", "Loaded" }, offers.Select(o => o.ButtonText));
            Assert.Equal(1, list.ListItems.OfType<ViewMoreViewModel>().Single().NumberMore);

            offers[0].ApplyRewardCommand.Execute(null);
            // The wait is on the server's record rather than the button, so the button text
            // checked below follows a completed load.
            host.RunUntil(() => ShopApp.Server.UserByEmail("jane@example.com").PalsOffers.Single(o => o.Id == "PR-1").Loaded);
            Assert.True(ShopApp.Server.UserByEmail("jane@example.com").PalsOffers.Single(o => o.Id == "PR-1").Loaded);
            Assert.Equal("Loaded", offers[0].ButtonText);
        }

        [Fact]
        public async Task TheNutritionPerkPutsAFoodCouponOnTheRepeatDelivery()
        {
            var host = await StartAsync();
            var list = OpenPalsRewards(host);

            list.ShowFoodClubCommand.Execute(null);
            host.RunUntil(() => host.Find<FoodClubNutritionRewardsViewModel>()?.ListItems?.Count > 0);
            var perk = host.Find<FoodClubNutritionRewardsViewModel>();
            // The count of punches remaining is a string.
            Assert.Equal("3", perk.ListItems.OfType<FoodClubProgressTrackingCellViewModel>().Single().PunchesRemainingValue);

            perk.RedeemCommand.Execute(null);
            // The coupon's data arrive after its screen exists. Waiting on the title keeps the
            // number below from being read too early.
            host.RunUntil(() => host.Find<FoodClubCouponRedemptionViewModel>()?.CouponTitle != null);
            var coupon = host.Find<FoodClubCouponRedemptionViewModel>();
            Assert.Equal("FC-1001", coupon.CouponNumber);
            Assert.True(coupon.ApplyToRdVisible);

            coupon.ApplyToRdCommand.Execute(null);
            host.RunUntil(() => coupon.IsAppliedToRd);
            // Jane holds a single coupon, and applying it marks it as on the repeat delivery.
            Assert.True(ShopApp.Server.UserByEmail("jane@example.com").Coupons.Single().InRd);
            Assert.True(coupon.IsAppliedToRd);
        }

        [Fact]
        public async Task AGuestIsAskedToSignInForGrooming()
        {
            // The plain start is used because no one signs in here, so no curbside status can come
            // up.
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ServicesViewModel>().GroomingSelectedCommand.Execute(null);
            host.RunUntil(() => host.Find<LoginViewModel>() != null);

            // The login screen records that it was started from services, and the punch card is
            // not opened for a guest.
            Assert.Equal(LoginSource.Services, host.Find<LoginViewModel>().Parameter.StartOfLoginFlow);
            Assert.Null(host.Find<SpaClubPunchCardViewModel>());
        }

        [Fact]
        public async Task TheSpaClubCardShowsItsPunchesAndAnEarnedRewardsBarcode()
        {
            var host = await StartAsync();
            SignIn(host);
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ServicesViewModel>().GroomingSelectedCommand.Execute(null);
            host.RunUntil(() => host.Find<SpaClubPunchCardViewModel>()?.ListItems?.Count > 0);

            var card = host.Find<SpaClubPunchCardViewModel>();
            Assert.True(card.IsEnrolled);
            Assert.Equal(3, card.ListItems.OfType<SpaClubPunchCardCellViewModel>().Count(p => p.Punch.IsPunched));
            // The count in the text matches the single previous reward redeemed below.
            Assert.Equal("Previous Rewards Available (1)", card.PreviousAwardsAvailableText);

            card.PreviousAwardsCommand.Execute(null);
            host.RunUntil(() => host.Find<SpaClubPreviousRewardsViewModel>()?.ListItems?.Count > 0);
            host.Find<SpaClubPreviousRewardsViewModel>().ListItems.OfType<SpaClubPreviousRewardCellViewModel>().Single().RedeemCommand.Execute(null);
            host.RunUntil(() => host.Find<SpaClubCouponViewModel>() != null);
            Assert.Equal("SPA-REWARD-2", host.Find<SpaClubCouponViewModel>().Barcode);
        }

        [Fact]
        public async Task TheOffersBannerListsTheOfferScreenOffers()
        {
            var host = await ShopApp.StartAsync();
            var shop = host.Find<ShopViewModel>();
            host.RunUntil(() => shop.ListItems?.OfType<NavigatingBannerImageCellViewModel>().Any() == true);

            // Exactly one server offer opens the offer list. Its banner is found by the image it
            // shares with that offer.
            var allOffers = ShopApp.Server.Offers.Single(o => o["actionType"].ToString() == "SHOW_OFFER_LIST");
            shop.ListItems.OfType<NavigatingBannerImageCellViewModel>().Single(b => b.ImageUrl == allOffers["imageUrl"].ToString()).NavigateCommand.Execute(null);
            host.RunUntil(() => host.Find<OfferListViewModel>() != null);

            var offers = host.Find<OfferListViewModel>();
            var listed = ShopApp.Server.Offers.Where(o => o["position"].ToString() == "OFFER_LIST_SCREEN").Select(o => o["imageUrl"].ToString());
            // The offer screen lists the server's offer-list offers in the server's order.
            Assert.Equal(listed, offers.ListItems.OfType<OfferImageCellViewModel>().Select(c => c.ImageUrl));
        }

        [Fact]
        public async Task TheMembershipPageOpensWithTheSessionsCookies()
        {
            var host = await StartAsync();
            Open(SignIn(host), typeof(MembershipWebViewViewModel));
            host.RunUntil(() => host.Find<MembershipWebViewXFViewModel>()?.MembershipUrl != null);

            var page = host.Find<MembershipWebViewXFViewModel>();
            var url = new System.Uri(page.MembershipUrl);
            // Only the path and the feature query parameter are checked; the host and other
            // parameters may vary.
            Assert.Equal(("/web/membership", "wallet"), (url.AbsolutePath, System.Web.HttpUtility.ParseQueryString(url.Query)["mobilefeature"]));
            var session = ShopApp.Server.Sessions.Values.Single(s => s.User?.Email == "jane@example.com");
            // The page carries the signed-in session's auth value as its cookie.
            Assert.Equal(session.Auth, page.CookieDictionary["WC_AUTHENTICATION_1000001"]);
        }
    }
}
