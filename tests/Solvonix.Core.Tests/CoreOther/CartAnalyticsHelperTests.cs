using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Checkout;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Entities.Helpers;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    public class CartAnalyticsHelperTests
    {
        [Fact]
        public void Each_product_counts_once_pickup_before_repeat_delivery_before_prescription()
        {
            // Quantity 2 at PriceLow 10 values this pickup item at 20, not 2 × 9 at its
            // repeat-delivery price.
            var pickupRd = new InCartProduct { Id = "1", Sku = "A", Quantity = 2, StoreId = 42, RepeatDelivery = true, UserPrice = new Price { PriceLow = 10m, PriceMSRP = 12m, PriceRepeatDelivery = 9m } };
            var rdRx = new InCartProduct { Id = "2", Sku = "B", Quantity = 3, RepeatDelivery = true, IsRxMedicine = true, UserPrice = new Price { PriceLow = 5m, PriceMSRP = 6m, PriceRepeatDelivery = 4m } };
            var rx = new InCartProduct { Id = "3", Sku = "C", Quantity = 1, IsRxMedicine = true, UserPrice = new Price { PriceMSRP = 20m } };
            var cart = new Cart
            {
                Shipments = new List<Shipment>
                {
                    new Shipment { ShippingMethod = new ShippingMethod { Id = "PickUpInStore" }, Products = new List<InCartProduct> { pickupRd } },
                    new Shipment { ShippingMethod = new ShippingMethod { Id = "STANDARD" }, Products = new List<InCartProduct> { rdRx, rx } }
                },
                OrderSummary = new OrderSummary { Total = 54m, Taxes = 4m, ItemCount = 6 }
            };

            var properties = CartAnalyticsHelper.GetCartAnalyticsBaseProperties(cart, "1");

            // The cart reports Pickup even though it also has a standard shipment.
            Assert.Equal("Pickup", properties["Shipping Method"]);
            // The pickup item is valued at its one-time price, the repeat-delivery one at its
            // repeat-delivery price; the Rx item that is also repeat delivery counts only there.
            Assert.Equal(("True", "2", "20", "A", "42"), (properties["bopusAdded"], properties["bopusCartSize"], properties["bopusCartValue"], properties["bopusItemsInCart"], properties["bopusStoreId"]));
            // 3 × 4 = 12 at the repeat-delivery price. This item is also Rx but is counted only
            // here.
            Assert.Equal(("3", "12", "B"), (properties["rdCartSize"], properties["rdCartValue"], properties["rdItemsInCart"]));
            // The Rx-only item has no PriceLow and is valued at its MSRP: 1 × 20.
            Assert.Equal(("1", "20", "C"), (properties["rxCartSize"], properties["rxCartValue"], properties["rxItemsInCart"]));
            // SKUs are listed in shipment order, joined by commas with no spaces.
            Assert.Equal("A,B,C", properties["itemsinCart"]);
            // The cart value is Total less Taxes: 54 − 4 = 50.
            Assert.Equal("50", properties["cartValue"]);
        }

        [Fact]
        public void Same_day_shipments_are_reported_as_same_day_and_empty_buckets_get_the_marker()
        {
            var product = new InCartProduct { Id = "7", Sku = "S", Quantity = 1, UserPrice = new Price { PriceMSRP = 3m } };
            var cart = new Cart
            {
                Shipments = new List<Shipment> { new Shipment { ShippingMethod = new ShippingMethod { Id = "SAMEDAY_DELIVERY" }, Products = new List<InCartProduct> { product } } },
                OrderSummary = new OrderSummary { Total = 3m, ItemCount = 1 }
            };

            var properties = CartAnalyticsHelper.GetCartAnalyticsBaseProperties(cart, "7");

            Assert.Equal("Same Day Delivery", properties["Shipping Method"]);
            // An empty bucket reports the literal marker text, not an empty value. Its flag is
            // written as "False".
            Assert.Equal("(empty string)", properties["bopusItemsInCart"]);
            Assert.Equal("False", properties["rdAdded"]);
        }
    }
}
