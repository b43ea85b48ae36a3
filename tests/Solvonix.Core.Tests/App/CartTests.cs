using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel. This matters because they share static
    /// state such as UserDialogs answers and alerts.
    /// </summary>
    [Collection(EnvironmentCollection.Name)]
    public class CartTests
    {
        /// <summary>Opens a product's detail from the shop tab, adds it to the cart and opens the cart tab.</summary>
        internal static CartViewModel AddFromDetail(AndroidHost host, string productId)
        {
            host.Find<ShopViewModel>().OnProductListingSelectedCommand.Execute(productId);
            // Each command shows its screen asynchronously. Running until idle makes sure the next
            // Find sees that screen.
            host.RunUntilIdle();
            host.Find<ProductDetailViewModel>().AddToCartCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<MainViewModel>().ShowCartCommand.Execute(true);
            host.RunUntilIdle();
            return host.Find<CartViewModel>();
        }

        static string Total(CartViewModel cart) => cart.ListItems.OfType<CartOrderSummaryCellViewModel>().Single().PaymentAmount;

        [Fact]
        public async Task AddedProductIsInTheCartAndQuantityAndRemovalChangeTheServersCart()
        {
            var host = await ShopApp.StartAsync();
            var cart = AddFromDetail(host, "1001");

            var line = ShopApp.Server.Carts.Values.Single().Lines.Single();
            Assert.Equal(("1001", 1), (line.P.Id, line.Qty));
            Assert.Equal("1001", cart.ListItems.OfType<CartItemCellViewModel>().Single().Model.Id);
            Assert.Equal("$54.99", Total(cart));

            // The action sheet's answer is static, so it is reset in finally; otherwise later
            // sheets would get "3".
            UserDialogs.ActionSheetAnswer = "3";
            try { cart.ListItems.OfType<CartItemCellViewModel>().Single().PickQtyCommand.Execute(null); }
            finally { UserDialogs.ActionSheetAnswer = null; }
            host.RunUntilIdle();
            Assert.Equal(3, line.Qty);
            // With a quantity of 3, 3 × $54.99 = $164.97.
            Assert.Equal("$164.97", Total(cart));

            cart.ListItems.OfType<CartItemCellViewModel>().Single().RemoveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Empty(ShopApp.Server.Carts.Values.Single().Lines);
            Assert.True(cart.IsEmptyCartViewShowing);
            Assert.Single(cart.ListItems.OfType<AddItemBackCellViewModel>());
        }

        [Fact]
        public async Task WrongPromoCodeIsRefusedWithItsMessageAndAGoodOneLowersTheTotal()
        {
            var host = await ShopApp.StartAsync();
            var cart = AddFromDetail(host, "1001");
            // Alerts from earlier tests stay in the list, so only the ones after this count are
            // checked.
            var before = UserDialogs.Alerts.Count;

            var entry = cart.ListItems.OfType<PromoCodeEntryCellViewModel>().Single();
            entry.PromoCode = "NOPE";
            entry.ApplyPromoCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Contains(UserDialogs.Alerts.Skip(before), a => a.Message == "The promo code NOPE is not valid.");
            Assert.Equal("$54.99", Total(cart));

            // Applying a code rebuilds the list, so the entry cell is looked up again.
            entry = cart.ListItems.OfType<PromoCodeEntryCellViewModel>().Single();
            entry.PromoCode = "SAVE10";
            entry.ApplyPromoCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal(new[] { "SAVE10" }, ShopApp.Server.Carts.Values.Single().Promos);
            // Ten percent off $54.99 is $5.499, which leaves $49.49 after rounding to the cent.
            Assert.Equal("$49.49", Total(cart));
            Assert.Single(cart.ListItems.OfType<PromoCodeCellViewModel>());
        }

        [Fact]
        public async Task SaveForLaterMovesTheItemOutOfTheCartAndBack()
        {
            var host = await ShopApp.StartAsync();
            var cart = AddFromDetail(host, "1001");

            cart.ListItems.OfType<CartItemCellViewModel>().Single().SaveAddCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Empty(ShopApp.Server.Carts.Values.Single().Lines);
            // Saving for later moves the line to the server's saved list instead of deleting it.
            Assert.Equal("1001", ShopApp.Server.Saved.Values.Single().Single().P.Id);

            cart.ItemSelectedCommand.Execute(cart.ListItems.OfType<SavedItemCellViewModel>().Single());
            host.RunUntilIdle();
            var saved = host.Find<SavedItemsViewModel>();
            saved.ListItems.OfType<ForLaterItemCellViewModel>().Single().SaveAddCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Empty(ShopApp.Server.Saved.Values.Single());
            Assert.Equal("1001", ShopApp.Server.Carts.Values.Single().Lines.Single().P.Id);
            Assert.Single(cart.ListItems.OfType<CartItemCellViewModel>());
        }
    }
}
