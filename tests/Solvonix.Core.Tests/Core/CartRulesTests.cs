using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Linq;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Solvonix.Core.UI.Entities.Models.Cart;
using Shop = Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    [Collection(EnvironmentCollection.Name)]
    public class CartRulesTests
    {
        [Fact]
        public void TheCartShowsTheTotalBeforeTaxesAndCheckoutWhatGiftCardsAndTheCardPay()
        {
            CoreTestHost.EnsureMessenger();
            var summary = new OrderSummary
            {
                Subtotal = 100m, Taxes = 7.75m, Total = 107.75m, GiftcardsChargeTotal = 25m,
                PaymentMethodCharge = new PaymentMethodCharge { PaymentType = PaymentMethodType.VISA, PaymentIdentifier = "1111", ChargeTotal = 82.75m }
            };

            var inCart = new CartOrderSummaryCellViewModel(new OrderSummaryParameter(summary, null, true));
            var atCheckout = new CartOrderSummaryCellViewModel(new OrderSummaryParameter(summary, null, false));

            Assert.Equal((false, "$100.00", false), (inCart.TaxesVisible, inCart.PaymentAmount, inCart.GiftCardPaymentVisible));
            Assert.Equal((true, "$107.75", "-$25.00", "-$82.75"), (atCheckout.TaxesVisible, atCheckout.PaymentAmount, atCheckout.GiftCardPayment, atCheckout.PaymentTypeAmount));
        }

        [Fact]
        public async Task AnItemSoldInASetQuantityKeepsItsQuantity()
        {
            CoreTestHost.EnsureMessenger();
            var item = new InCartProduct { Id = "1001", Quantity = 2, LimitQuantity = 2, UserPrice = new Price() };
            var updated = false;
            var cell = new CartItemCellViewModel(item, _ => Task.CompletedTask, (_, _) => { updated = true; return Task.CompletedTask; },
                _ => Task.CompletedTask, _ => Task.CompletedTask, true, _ => Task.CompletedTask);
            var before = UserDialogs.Alerts.Count;

            UserDialogs.ActionSheetAnswer = "5";
            try { await ((MvvmCross.Commands.IMvxAsyncCommand)cell.PickQtyCommand).ExecuteAsync(); }
            finally { UserDialogs.ActionSheetAnswer = null; }

            Assert.Equal((2, false), (item.Quantity, updated));
            Assert.Contains(UserDialogs.Alerts.Skip(before), a => a.Title == "Ruh Roh");
        }

        [Fact]
        public void AnItemWithoutAUserPriceStillMakesItsCartRow()
        {
            CoreTestHost.EnsureMessenger();
            var item = new InCartProduct { Id = "1001", Quantity = 1 };

            var cell = new CartItemCellViewModel(item, _ => Task.CompletedTask, (_, _) => Task.CompletedTask,
                _ => Task.CompletedTask, _ => Task.CompletedTask, true, _ => Task.CompletedTask);

            Assert.Equal("$0.00", cell.PriceText);
        }

        [Fact]
        public void TheRepeatDeliveryRowsGoWhenTheCartNoLongerHasEligibleItems()
        {
            var section = new CartRepeatDeliveryInfoDisplayModel(new List<Solvonix.Core.Entities.Models.Shared.StaticDataObject>());
            var rdItem = new Shop.CartRepeatDeliveryItem { Sku = "1001", Name = "Dog Food" };
            section.Setup(new Shop.Cart { RepeatDelivery = new Shop.CartRepeatDeliveryInfo { OrderItems = new List<Shop.CartRepeatDeliveryItem> { rdItem } } });

            section.Setup(new Shop.Cart { RepeatDelivery = new Shop.CartRepeatDeliveryInfo { OrderItems = new List<Shop.CartRepeatDeliveryItem>() } });

            Assert.Empty(section.RDProductMenuItemListItems);
        }

        [Fact]
        public void ThePaymentSessionKeyIsTheOneTheGatewayDerivesFromTheAppsPublicKey()
        {
            var app = new WebEpsCryptographyService();
            var appKey = XDocument.Parse(app.GeneratePublicSessionKey().PublicSessionKey);
            using var gateway = ECDiffieHellman.Create(ECCurve.NamedCurves.nistP521);
            var q = gateway.ExportParameters(false).Q;
            string Dec(byte[] b) => new BigInteger(b, true, true).ToString();
            var gatewayKey = "<ECDHKeyValue xmlns=\"http://www.w3.org/2001/04/xmldsig-more#\"><PublicKey>" +
                $"<X Value=\"{Dec(q.X)}\" /><Y Value=\"{Dec(q.Y)}\" /></PublicKey></ECDHKeyValue>";

            byte[] Coordinate(string name) => BigInteger.Parse(appKey.Descendants().Single(e => e.Name.LocalName == name).Attribute("Value").Value)
                .ToByteArray(true, true) is var b && b.Length < 66 ? new byte[66 - b.Length].Concat(b).ToArray() : b;
            using var appPublic = ECDiffieHellman.Create(new ECParameters { Curve = ECCurve.NamedCurves.nistP521, Q = new ECPoint { X = Coordinate("X"), Y = Coordinate("Y") } });

            Assert.Equal(SHA256.HashData(gateway.DeriveRawSecretAgreement(appPublic.PublicKey)), app.GeneratePublicSessionMaterial(gatewayKey));
        }
    }
}
