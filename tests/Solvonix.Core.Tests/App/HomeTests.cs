using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Solvonix.Core.Tests.SAL;
using Solvonix.DataObjects;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class HomeTests
    {
        [Fact]
        public async Task FirstRunGoesThroughTheIntroToTheCareTabAndKeepsThePetType()
        {
            // returningUser false starts the app on the intro instead of the main screen.
            var host = await ShopApp.StartAsync(returningUser: false);
            var step1 = host.Find<IntroStep1ViewModel>();
            await step1.ItemSelectedAsync(step1.ListItems.OfType<PetTypeSelectionCollectionViewCellViewModel>().First(c => c.PetTypeTitle == "Cat"));
            host.RunUntilIdle();
            var step2 = host.Find<IntroStep2ViewModel>();
            step2.GoNextCommand.Execute(null);
            host.RunUntilIdle();
            // Without a pet name, GoNext stays on step 2.
            Assert.Null(host.Find<IntroStep3ViewModel>());

            step2.PetNameEntry.Value = "Tom";
            step2.GoNextCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<IntroStep3ViewModel>().GoNextCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<IntroStep4ViewModel>().SkipCommand.Execute(null);
            host.RunUntilIdle();
            var step5 = host.Find<IntroStep5ViewModel>();
            step5.FirstName.Value = "Ann";
            step5.LastName.Value = "Lee";
            step5.EmailEntry.Value = "ann@example.com";
            step5.PasswordEntry.Value = "Password3!";
            step5.CreateCommand.Execute(null);
            host.RunUntilIdle();

            var pet = Assert.Single(ShopApp.Server.Users.Single(u => u.Email == "ann@example.com").Pets);
            Assert.Equal("Tom", pet["name"].ToString());
            // The pet type picked in step 1 reaches the server as the pet's typeId.
            Assert.Equal("2", pet["typeId"].ToString());
            Assert.NotNull(host.Find<MainViewModel>());
            var care = host.Find<CompleteCareViewModel>();
            Assert.False(care.IsGuestUserViewVisible);
            // A newly created cat's vet subcategory starts out in the alert state.
            Assert.Contains(Subcategories(care), s => s.SubCategory.Id == "Cat-vet" && s.CellStatus == SubCategoryCellStatus.Alert);
        }

        [Fact]
        public async Task GuestSeesTheGuestCellAndASignedInUserDismissesACareAlert()
        {
            var host = await ShopApp.StartAsync();
            var care = SignInFromTheCareTab(host, guestCell: true);
            Assert.Equal(new[] { "Rex", "Mittens" }, Carousel(care).PetListItems.OfType<BasePetCellViewModel>().Select(p => p.PetCellTitle));

            // Page 1 is the second pet, Mittens, whose subcategories carry the Cat- ids.
            ShowPet(host, care, 1);
            Assert.Equal(SubCategoryCellStatus.Alert, Subcategories(care).Single(s => s.SubCategory.Id == "Cat-food").CellStatus);
            var header = care.ListItems.OfType<CompleteCareSubcategoryHeaderCellViewModel>().Single();
            Assert.True(header.DismissVisible);
            await header.DismissCommand.ExecuteAsync(null);
            host.RunUntilIdle();

            // A dismissal is stored as the subcategory id and the last transaction date, joined by
            // "|".
            Assert.Contains("Cat-food|" + header.LastTransactionDate, ShopApp.Server.Users.Single(u => u.Email == "jane@example.com").Dismissed);
            // The pet is shown again so its care is loaded afresh from the server.
            ShowPet(host, care, 1);
            Assert.NotEqual(SubCategoryCellStatus.Alert, Subcategories(care).Single(s => s.SubCategory.Id == "Cat-food").CellStatus);
        }

        [Fact]
        public async Task CareButtonsOpenTheWholeHealthCheckAndTheFoodFinder()
        {
            var host = await ShopApp.StartAsync();
            var care = SignInFromTheCareTab(host);
            ShowPet(host, care, 1);
            Button(care, "Find the right food").ActionCommand.Execute(null);
            host.RunUntilIdle();
            // The refresh parameter differs on each open, so only the start of the URL is
            // compared.
            Assert.StartsWith(ShopApp.Server.BaseUrl + "/web/food-coach?refresh=", host.Find<FoodCoachWebViewViewModel>().FoodCoachUrl);
            Assert.StartsWith("FoodCoach.", host.Find<FoodCoachWebViewViewModel>().LocalStorageDictionary["foodcoach_enc_token"]);

            var vet = Subcategories(care).Single(s => s.SubCategory.Id == "Cat-vet");
            // The vet subcategory is selected through its own category cell before the button is
            // pressed.
            Carousel(care).CategoryListItems.OfType<CompleteCareCategoriesCellViewModel>().Single(c => c.SubCategoryItems.Contains(vet)).ItemSelectedCommand.Execute(vet);
            Button(care, "Whole health check").ActionCommand.Execute(null);
            host.RunUntilIdle();
            var checks = host.Find<WholeHealthListViewModel>().ListItems.OfType<WholeHealthCategoryCellViewModel>().ToList();
            Assert.Equal(new[] { "Weight", "Nutrition", "Vet care" }, checks.Select(c => c.Check.Category));

            checks.Single(c => c.Check.Category == "Nutrition").RecommendationsCommand.Execute(null);
            host.RunUntilIdle();
            var detail = host.Find<WholeHealthCategoryDetailListViewModel>();
            Assert.Equal("Nutrition", detail.ListItems.OfType<WholeHealthCategoryDetailCellViewModel>().Single().Category);
            // The detail lists recommendations only when the check has them.
            Assert.Equal(checks.Single(c => c.Check.Category == "Nutrition").Check.HasRecommendations, detail.ListItems.OfType<WholeHealthRecommendationCellViewModel>().Any());
        }

        [Fact]
        public async Task AFoodFinderLinkToTheShopSiteOpensAsWritten()
        {
            var host = await ShopApp.StartAsync();
            var care = SignInFromTheCareTab(host);
            ShowPet(host, care, 1);
            Button(care, "Find the right food").ActionCommand.Execute(null);
            host.RunUntilIdle();
            var activity = (AndroidX.Fragment.App.FragmentActivity)MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity;
            // This walks the whole fragment tree, each fragment ahead of its children, since the
            // coach fragment may be nested.
            IEnumerable<AndroidX.Fragment.App.Fragment> In(AndroidX.Fragment.App.FragmentManager m) => m.Fragments.SelectMany(f => In(f.ChildFragmentManager).Prepend(f));
            var coach = In(activity.SupportFragmentManager).OfType<Solvonix.Droid.FoodCoachWebViewFragment>().Single();
            var opened = new List<string>();
            void Started(Android.Content.Context context, Android.Content.Intent intent)
            {
                // Only ACTION_VIEW intents count, so that other activities started meanwhile are
                // ignored.
                if (intent.Action == Android.Content.Intent.ActionView)
                    opened.Add(intent.DataString);
            }

            // The user taps a link of the page to a page of the shop's site.
            const string link = "https://www.solvonix.com/Gift-Cards/Redeem?Code=Xy7Qp";
            // Context.ActivityStarted is static. The handler is removed in finally so it cannot
            // collect intents from later tests.
            Android.Content.Context.ActivityStarted += Started;
            try
            {
                // The link must leave the web view as one view intent, with its string unchanged,
                // including the query's case.
                coach._webView.WebViewClient.ShouldOverrideUrlLoading(coach._webView, new Tap(link));
                host.RunUntilIdle();
            }
            finally
            {
                Android.Content.Context.ActivityStarted -= Started;
            }
            Assert.Equal(new[] { link }, opened);
        }

        /// <summary>What the web view hands its client when the user taps a link.</summary>
        class Tap : Java.Lang.Object, Android.Webkit.IWebResourceRequest
        {
            public Tap(string url) => Url = Android.Net.Uri.Parse(url);
            public Android.Net.Uri Url { get; }
            public string Method => "GET";
            public bool IsForMainFrame => true;
            public bool HasGesture => true;
            public bool IsRedirect => false;
            /// <summary>
            /// Each read gives a new, empty dictionary, so headers set on it are lost.
            /// </summary>
            public IDictionary<string, string> RequestHeaders => new Dictionary<string, string>();
        }

        [Fact]
        public async Task FeedbackWithAnEmptyCommentIsRefused()
        {
            var host = await ShopApp.StartAsync();
            var care = SignInFromTheCareTab(host);
            // The feedback prompt's "Yes" button.
            await care.HandleFeedbackPrompt(CompleteCareViewModel.FeedbackPromptResponse.Like);
            host.RunUntilIdle();
            var feedback = host.Find<FeedbackCommentViewModel>();

            // An empty comment must not reach the server.
            feedback.SubmitCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Empty(ShopApp.Server.Feedback);

            feedback.CommentEntry.Value = "Love the reminders";
            feedback.SubmitCommand.Execute(null);
            host.RunUntilIdle();
            var sent = Assert.Single(ShopApp.Server.Feedback);
            Assert.Equal("Love the reminders", sent["comment"].ToString());
            Assert.True((bool)sent["positive"]);
        }

        [Fact]
        public async Task BackOnTheCareTabAfterSigningInThereGoesToTheShop()
        {
            var host = await ShopApp.StartAsync();
            SignInFromTheCareTab(host);
            // Jane's curbside status comes up over the tab after she signs in: she closes it.
            host.Find<CurbsideStatusViewModel>()?.CloseCommand.Execute(null);
            host.RunUntilIdle();
            // Screens shown before Back are counted so that only those shown after it are checked.
            var shown = host.Shown.Count;

            // Android's Back button on the care tab.
            var main = (Solvonix.Droid.MainActivity)Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            main.OnBackPressed();
            host.RunUntilIdle();
            Assert.IsType<ShopViewModel>(host.Shown.Skip(shown).Last());
        }

        /// <summary>
        /// With guestCell true, this also checks that the guest's list is exactly one guest cell.
        /// </summary>
        static CompleteCareViewModel SignInFromTheCareTab(AndroidHost host, bool guestCell = false)
        {
            host.Find<MainViewModel>().ShowHomeCommand.Execute(true);
            host.RunUntilIdle();
            var guest = host.Find<CompleteCareViewModel>();
            Assert.True(guest.IsGuestUserViewVisible);
            if (guestCell)
                Assert.IsType<CompleteCareGuestCellViewModel>(Assert.Single(guest.ListItems));

            guest.SignInCommand.Execute(null);
            host.RunUntilIdle();
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = "jane@example.com";
            login.PasswordEntry.Value = "Password1!";
            login.LoginCommand.Execute(null);
            host.RunUntilIdle();
            var care = host.Find<CompleteCareViewModel>();
            Assert.False(care.IsGuestUserViewVisible);
            return care;
        }

        // Swiping the pet carousel to a page: the page's cell asks for that pet's care.
        static void ShowPet(AndroidHost host, CompleteCareViewModel care, int page)
        {
            ((BasePetCellViewModel)Carousel(care).PetListItems[page]).ItemSelectedAction("SetProductsForPetKey", page.ToString());
            host.RunUntilIdle();
        }

        static CompleteCareCarouselCellViewModel Carousel(CompleteCareViewModel care) => care.ListItems.OfType<CompleteCareCarouselCellViewModel>().Single();

        static CompleteCareSubCategoryCellViewModel[] Subcategories(CompleteCareViewModel care) =>
            Carousel(care).CategoryListItems.OfType<CompleteCareCategoriesCellViewModel>().SelectMany(c => c.SubCategoryItems.OfType<CompleteCareSubCategoryCellViewModel>()).ToArray();

        static CompleteCareButtonCellViewModel Button(CompleteCareViewModel care, string text) =>
            care.ListItems.OfType<CompleteCareButtonCellViewModel>().Single(b => b.Title == text);
    }
}
