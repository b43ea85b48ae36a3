using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Navigation;
using Solvonix.Core.Tests.SAL;
using Solvonix.Droid;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class ShopTests
    {
        static string[] Products(BaseListViewModel list) =>
            list.ListItems.OfType<ProductCellViewModel>().Select(p => p.BrandAndProductName.ProductName).ToArray();

        /// <summary>The options menu of the screen in front, built again, as Android does after an invalidate.</summary>
        internal static IMenu OptionsMenu<T>() where T : Fragment
        {
            var activity = (FragmentActivity)Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            IEnumerable<Fragment> In(FragmentManager m) => m.Fragments.SelectMany(f => In(f.ChildFragmentManager).Prepend(f));
            var menu = MenuInflater.NewMenu(activity);
            In(activity.SupportFragmentManager).OfType<T>().Single().OnCreateOptionsMenu(menu, activity.MenuInflater);
            return menu;
        }

        /// <summary>The search field of the screen in front, in its options menu built again.</summary>
        internal static SearchView SearchField<T>() where T : Fragment => (SearchView)OptionsMenu<T>().FindItem(Resource.Id.action_search).ActionView;

        [Fact]
        public async Task CategoriesListTheirProductsAndAFilterNarrowsThem()
        {
            var host = await ShopApp.StartAsync();
            var shop = host.Find<ShopViewModel>();
            var tiles = shop.ListItems.OfType<ShopLandingCategoryImageCellViewModel>().ToList();
            Assert.Equal(new[] { "Shop: Dog", "Shop: Cat", "Shop: Fish" }, tiles.Select(c => c.CategoryDescription));
            shop.ItemSelectedCommand.Execute(tiles[0]);
            host.RunUntilIdle();

            var categories = host.Find<ShopCategoryListViewModel>();
            var cells = categories.ListItems.OfType<ShopCategoryCellViewModel>().ToList();
            Assert.Equal(new[] { "Dog Food", "Dog Treats", "Dog Toys" }, cells.Select(c => c.CategoryTitle));
            categories.ItemSelectedCommand.Execute(cells.Last());
            host.RunUntilIdle();

            var list = host.Find<ProductListViewModel>();
            Assert.Equal(new[] { "Tug Rope Dog Toy", "Squeaky Ball Dog Toy, 3 pack" }, Products(list));
            list.FilterCommand.Execute(null);
            host.RunUntilIdle();
            var filter = host.Find<ProductFilterViewModel>();
            filter.ItemSelectedCommand.Execute(filter.ListItems.SelectMany(g => g).OfType<CheckBoxFilterCellViewModel>().Single(b => b.Title == "On Sale"));
            host.RunUntilIdle();
            filter.ApplyFilterCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal(new[] { "Squeaky Ball Dog Toy, 3 pack" }, Products(list));
        }

        [Fact]
        public async Task ASearchSuggestsAndFindsProductsThatOpenWithPriceAndReviews()
        {
            var host = await ShopApp.StartAsync();
            var shop = host.Find<ShopViewModel>();
            shop.ShowSearchCommand.Execute(null);
            host.RunUntilIdle();
            var search = host.Find<SearchViewModel>();
            var field = SearchField<SearchFragment>();
            field.SetQuery("acme", false);
            host.RunUntilIdle();
            Assert.Contains(search.ListItems.SelectMany(g => g).OfType<SearchSuggestionCellViewModel>(), s => s.Title == "Acme Pet");
            field.SetQuery("acme", true);
            host.RunUntilIdle();

            var list = host.Find<ProductListViewModel>();
            Assert.Equal(3, Products(list).Length);
            list.ItemSelectedCommand.Execute(list.ListItems.OfType<ProductCellViewModel>().First());
            host.RunUntilIdle();
            var detail = host.Find<ProductDetailViewModel>();
            var info = detail.ListItems.OfType<ProductInfoCellViewModel>().Single();
            Assert.Equal(("$54.99", "(2)"), (info.ActualPrice, info.NumberOfReviews));

            detail.ItemSelectedCommand.Execute(detail.ListItems.OfType<ProductRatingCellViewModel>().Single());
            host.RunUntilIdle();
            var reviews = host.Find<ReviewsViewModel>();
            Assert.Equal(2, reviews.ListItems.OfType<ReviewCellViewModel>().Count());
            // A rating chosen while another still loads is loaded after it, not dropped.
            reviews.ListItems.OfType<ReviewBreakdownCellViewModel>().Single().FilterCommand.Execute("1");
            reviews.ListItems.OfType<ReviewBreakdownCellViewModel>().Single().FilterCommand.Execute("5");
            host.RunUntilIdle();
            Assert.Equal(new[] { "Love it" }, reviews.ListItems.OfType<ReviewCellViewModel>().Select(r => r.Title));
            // A rating that no review has: the load ends with its loading animation.
            reviews.ListItems.OfType<ReviewBreakdownCellViewModel>().Single().FilterCommand.Execute("1");
            host.RunUntilIdle();
            Assert.Equal((false, false), (reviews.IsBusy, reviews.ShowLoadingAnimation));

            var recent = shop.ListItems.OfType<ShopRecentSliderCellViewModel>().Single();
            Assert.Contains(recent.ListItems.OfType<ShopProductSliderCellViewModel.ShopProductCollectionViewCellViewModel>(), p => p.ProductName.Contains("Adult Chicken"));
        }

        [Fact]
        public async Task SuggestionsFollowTheLastLetterTypedWhileAnEarlierLookupRuns()
        {
            var host = await ShopApp.StartAsync();
            host.Find<ShopViewModel>().ShowSearchCommand.Execute(null);
            host.RunUntilIdle();
            var search = host.Find<SearchViewModel>();
            var field = SearchField<SearchFragment>();
            // The "t" is typed while the suggestions for "ca" (which name the brand VetCare) are still on their way.
            field.SetQuery("ca", false);
            field.SetQuery("cat", false);
            host.RunUntilIdle();
            var titles = search.ListItems.SelectMany(g => g).OfType<SearchSuggestionCellViewModel>().Select(s => s.Title).ToList();
            Assert.Contains("Cat Food", titles);
            Assert.DoesNotContain("VetCare", titles);
        }

        [Fact]
        public async Task ABarcodeTypedInOpensItsProductAndAnUnknownOneShowsNoResults()
        {
            var host = await ShopApp.StartAsync();
            var shop = host.Find<ShopViewModel>();
            foreach (var barcode in new[] { "071234511005", "000000000000" })
            {
                // No camera here: the scan ends at once, and the user types the code (the scanner's "enter barcode" button).
                shop.ScanBarcodeCommand.Execute(null);
                host.RunUntilIdle();
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<BarcodeManualEntryViewModel>();
                host.RunUntilIdle();
                var entry = host.Find<BarcodeManualEntryViewModel>();
                entry.BarcodeEntry.Value = barcode;
                entry.SearchCommand.Execute(null);
                host.RunUntilIdle();
            }
            Assert.Equal("Tug Rope Dog Toy", host.Find<ProductDetailViewModel>().Product.Name);
            Assert.NotNull(host.Find<NoBarcodeResultsViewModel>());
        }
    }
}
