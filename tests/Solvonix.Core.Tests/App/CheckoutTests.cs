using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class CheckoutTests
    {
        [Fact]
        public async Task GuestWithAnAddressAShippingMethodAGiftCardAndACardPlacesAnOrder()
        {
            var host = await ShopApp.StartAsync();
            var cart = CartTests.AddFromDetail(host, "1001");
            cart.SecureCheckoutCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<LoginViewModel>().ContinueCommand.Execute(null);
            host.RunUntilIdle();
            var checkout = host.Find<CheckoutViewModel>();

            checkout.ItemSelectedCommand.Execute(checkout.ListItems.OfType<ShippingAddressCellViewModel>().Single());
            host.RunUntilIdle();
            var address = host.Find<AddressDetailViewXFViewModel>();
            address.FirstNameEntry.Value = "Sam";
            address.LastNameEntry.Value = "Guest";
            address.AddressLine1Entry.Value = "100 Main St";
            address.CityEntry.Value = "San Diego";
            address.ZipEntry.Value = "92101";
            address.PhoneEntry.Value = "6195550100";
            address.EmailEntry.Value = "sam@example.com";
            UserDialogs.ActionSheetAnswer = "California";
            try { address.StateDropDown.ShowOptionsCommand.Execute(null); }
            finally { UserDialogs.ActionSheetAnswer = null; }
            address.SaveCommand.Execute(null);
            host.RunUntilIdle();

            checkout.ItemSelectedCommand.Execute(checkout.ListItems.OfType<ShippingMethodCellViewModel>().Single());
            host.RunUntilIdle();
            var methods = host.Find<ShippingMethodListViewModel>();
            methods.ItemSelectedCommand.Execute(methods.ListItems.OfType<ShippingMethodSelectionCellViewModel>().Single(m => m.Method.Id == "EXPRESS"));
            methods.SaveCommand.Execute(null);
            host.RunUntilIdle();

            checkout.ItemSelectedCommand.Execute(checkout.ListItems.OfType<AddGiftCardCellViewModel>().Single());
            host.RunUntilIdle();
            var giftCard = host.Find<GiftCardEntryViewModel>();
            giftCard.GiftCardEntry.Value = "6006491234567890";
            giftCard.PinEntry.Value = "1234";
            giftCard.SaveCommand.Execute(null);
            host.RunUntilIdle();

            checkout.ListItems.OfType<CheckoutPaymentCellViewModel>().Single().AddNewCardCommand.Execute(null);
            host.RunUntilIdle();
            var card = host.Find<PaymentMethodDetailXFViewModel>();
            card.NameEntry.Value = "Sam Guest";
            card.CardNumberEntry.Value = "4111111111111111";
            card.CvvEntry.Value = "123";
            card.ExpireEntry.SetYear(DateTime.Today.Year + 3);
            card.ExpireEntry.SetMonth(12);
            card.SaveCommand.Execute(null);
            host.RunUntil(() => ShopApp.Server.Carts.Values.Any(c => c.Payment != null));

            checkout.PlaceOrderCommand.Execute(null);
            host.RunUntil(() => host.Find<CheckoutConfirmationViewModel>() != null);

            var order = ShopApp.Server.Orders.Single(o => o.Email == "sam@example.com");
            Assert.Equal(("92101", "EXPRESS", "1111"), (order.Address["zip"].ToString(), order.Ship, order.Payment["mask"].ToString()));
            Assert.StartsWith("TKN-", order.Payment["token"]["account"].ToString());
            Assert.Equal(25m, order.T.Gift);
            Assert.Equal(0m, ShopApp.Server.GiftCards.Single(g => g.Account == "6006491234567890").Balance);
            var confirmation = host.Find<CheckoutConfirmationViewModel>();
            Assert.Equal(order.Id, confirmation.ListItems.OfType<ConfirmationHeaderCellViewModel>().Single().OrderNumber);
        }

        [Fact]
        public async Task SigningInFromSecureCheckoutGoesOnToCheckoutWithTheMergedCart()
        {
            var host = await ShopApp.StartAsync();
            CartTests.AddFromDetail(host, "1001").SecureCheckoutCommand.Execute(null);
            host.RunUntilIdle();
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = "john@example.com";
            login.PasswordEntry.Value = "Password2!";
            login.LoginCommand.Execute(null);
            host.RunUntil(() => host.Find<CheckoutViewModel>()?.ListItems != null);

            var john = ShopApp.Server.UserByEmail("john@example.com");
            Assert.Equal("1001", ShopApp.Server.Carts[john.Id].Lines.Single().P.Id);
            Assert.Equal("$54.99", host.Find<CheckoutViewModel>().ListItems.OfType<CartOrderSummaryCellViewModel>().Single().Subtotal);
        }

        [Fact]
        public async Task TappingTheSavedCardAgainAfterPayPalOpensTheWallet()
        {
            var host = await ShopApp.StartAsync();
            var jane = ShopApp.Server.UserByEmail("jane@example.com");
            StubServer.Checkout.CartOf(ShopApp.Server, jane.Id).Payment = jane.Payments[0];
            PetsTests.SignIn(host);
            CartTests.AddFromDetail(host, "1001").SecureCheckoutCommand.Execute(null);
            host.RunUntil(() => host.Find<CheckoutViewModel>()?.ListItems != null);

            var payment = host.Find<CheckoutViewModel>().ListItems.OfType<CheckoutPaymentCellViewModel>().Single();
            payment.SelectPayPalCommand.Execute(null);
            payment.SelectPayWithCardCommand.Execute(null);
            host.RunUntil(() => host.Find<WalletListViewModel>() != null);

            Assert.NotNull(host.Find<WalletListViewModel>());
        }
    }
}
