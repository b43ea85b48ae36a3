using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    /// <summary>
    /// Tests in this collection never run in parallel with each other, so the shared stub server
    /// and dialog answers are not changed under a running test.
    /// </summary>
    [Collection(EnvironmentCollection.Name)]
    public class ProductDetailTests
    {
        /// <summary>
        /// Opens the product's detail screen from the shop listing. The wait lets the detail view
        /// model come up before it is looked for.
        /// </summary>
        static ProductDetailViewModel Open(AndroidHost host, string productId)
        {
            host.Find<ShopViewModel>().OnProductListingSelectedCommand.Execute(productId);
            host.RunUntilIdle();
            return host.Find<ProductDetailViewModel>();
        }

        static void Choose(AndroidHost host, ProductDetailViewModel detail, string option)
        {
            // Single throws unless exactly one selection cell carries this title, so a renamed or
            // duplicated option fails here.
            detail.ItemSelectedCommand.Execute(detail.ListItems.OfType<StaticDataSelectionCellViewModel>().Single(c => c.Title == option));
            host.RunUntilIdle();
        }

        [Fact]
        public async Task TheProductGoesInTheCartOnceWithRepeatDeliveryAndItsCadenceAndOnceForPickupAtTheChosenStore()
        {
            var host = await ShopApp.StartAsync();
            var detail = Open(host, "1007");
            Choose(host, detail, "Repeat Delivery");
            // The answer is set before the picker opens, because showing the options is what
            // consumes it. Clearing it in finally keeps any later action sheet from getting it.
            UserDialogs.ActionSheetAnswer = "Every 4 weeks";
            try { detail.ListItems.OfType<PickerCellViewModel>().Single().ShowOptionsCommand.Execute(null); }
            finally { UserDialogs.ActionSheetAnswer = null; }
            detail.AddToCartCommand.Execute(null);
            host.RunUntilIdle();

            Choose(host, detail, "Buy online, pick up in store");
            detail.ListItems.OfType<ProductStoreLocatorCellViewModel>().Single().ChangeBopusStoreCommand.Execute(null);
            host.RunUntilIdle();
            var locator = host.Find<StoreInventoryLocatorViewModel>();
            locator.FindStoresCommand.Execute("92101");
            host.RunUntilIdle();
            locator.ItemSelectedCommand.Execute(locator.ListItems.OfType<StoreCellViewModel>().Single(s => s.StoreParameterId == 1001));
            host.RunUntilIdle();
            Assert.Equal("Solvonix Downtown San Diego", detail.ListItems.OfType<ProductStoreLocatorCellViewModel>().Single().BopusStoreTitle);
            detail.AddToCartCommand.Execute(null);
            host.RunUntilIdle();

            var lines = ShopApp.Server.Carts.Values.Single().Lines;
            // The same product gives two separate cart lines, one per purchase option. The
            // repeat-delivery line has no store (0), and the pick-up line has no cadence.
            Assert.Equal(new[] { ("1007", "repeat-delivery", "4W", 0), ("1007", "pick-up-in-store", null, 1001) }, lines.Select(l => (l.P.Id, l.Option, l.Cadence, l.Store)));
            host.Find<MainViewModel>().ShowCartCommand.Execute(true);
            host.RunUntilIdle();
            var items = host.Find<CartViewModel>().ListItems.OfType<CartItemCellViewModel>().ToList();
            Assert.Equal("4W", items.Single(i => i.Model.HasRepeatDeliverySelected).Model.PurchasingOptionsFilled.FieldOptionSelectedId.Id);
            Assert.Equal(1001, items.Single(i => i.IsBopusItem).Model.StoreId);
        }

        [Fact]
        public async Task AnOutOfStockProductShowsItsOutOfStockCellInPlaceOfAddToCart()
        {
            var host = await ShopApp.StartAsync();
            var detail = Open(host, "1012");

            // An out-of-stock product gets exactly one out-of-stock cell and no add-to-cart cell,
            // while its attributes are still listed.
            Assert.Single(detail.ListItems.OfType<ProductOutOfStockCellViewModel>());
            Assert.Empty(detail.ListItems.OfType<ProductAddToCartCellViewModel>());
            Assert.Contains(detail.ListItems.OfType<ProductAttributeCellViewModel>(), a => a.Text.StartsWith("Acme Senior Chicken"));
        }
    }
}
