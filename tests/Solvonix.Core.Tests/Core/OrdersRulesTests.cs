using System;
using System.Collections.Generic;
using Solvonix.Core.Tests.SAL;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    // One at a time with the app tests, which replace the MvvmCross container the repeat delivery cell reads.
    [Collection(EnvironmentCollection.Name)]
    public class OrdersRulesTests
    {
        /// <summary>
        /// Builds a one-product shipment. Both the shipping method id and the product's purchasing
        /// option field id are set, because the order sorts parcels into buckets from them.
        /// </summary>
        static Shipment Parcel(string method, string option) => new Shipment
        {
            ShippingMethod = new ShippingMethod { Id = method },
            Products = new List<InCartProduct> { new InCartProduct { Quantity = 1, PurchasingOptionsFilled = new ProductOptionFilled { FieldId = option } } }
        };

        [Fact]
        public void AnOrderSortsItsParcelsIntoPickupSameDayAndShipped()
        {
            var pickup = Parcel("PickupInStore", "PickUpInStore");
            var sameDay = Parcel("SAMEDAY_DELIVERY", "one-time-delivery");
            var shipped = Parcel("STANDARD", "one-time-delivery");
            var order = new OrderDetail { Shipments = new List<Shipment> { pickup, sameDay, shipped } };

            Assert.Equal(new[] { pickup }, order.GetBopusItems());
            Assert.Equal(new[] { sameDay }, order.GetSameDayItems());
            Assert.Equal(new[] { shipped }, order.GetShippables());
            // An order with only pickup and same-day parcels has nothing to ship.
            Assert.False(new OrderDetail { Shipments = new List<Shipment> { pickup, sameDay } }.HasShippables());
        }

        [Fact]
        public void OrderTotalsShowOnlyTheDiscountsChargesAndShippingThatApply()
        {
            // A negative Promotions amount is a discount and shows. Zero rewards, surcharges and
            // shipping amounts are hidden, except that zero shipping still shows for a shipped
            // parcel.
            var summary = new OrderSummary { Subtotal = 40m, Promotions = -5m, PalsRewardDiscounts = 0m, Surcharges = 0m, Shipping = 0m, Taxes = 3.1m, Total = 38.1m, Tip = 2m };
            var totals = new OrderDetailTotalsViewModel(new OrderDetail { OrderSummary = summary, Shipments = new List<Shipment> { Parcel("STANDARD", "one-time-delivery") } });

            Assert.Equal("$38.10", totals.Total);
            Assert.True(totals.PromotionsVisible);
            Assert.False(totals.RewardsVisible);
            Assert.False(totals.SurchargesVisible);
            // Free shipping still shows a shipping line for a shipped parcel; a tip only shows for same-day delivery.
            Assert.True(totals.ShippingVisible);
            Assert.False(totals.TipVisible);

            // A positive Promotions amount is not treated as a discount, so the line hides.
            summary.Promotions = 5m;
            var pickupOnly = new OrderDetailTotalsViewModel(new OrderDetail { OrderSummary = summary, Shipments = new List<Shipment> { Parcel("PickupInStore", "PickUpInStore") } });
            Assert.False(pickupOnly.PromotionsVisible);
            // A pickup-only order has no shipping line at all.
            Assert.False(pickupOnly.ShippingVisible);
        }

        [Fact]
        public void OrderHistoryPagesByPageNumberUntilEveryOrderIsListed()
        {
            var paging = new PagingModel(10, 1, true);

            // Before any update, the first page to request is page 1.
            Assert.Equal(1, paging.NextPageNumber);
            Assert.True(paging.UpdatePageModel(23, 10));
            Assert.Equal(2, paging.NextPageNumber);
            // After 20 of 23 orders, more remain.
            Assert.True(paging.UpdatePageModel(23, 10));
            // The last 3 orders make 23, so UpdatePageModel returns false and paging stops.
            Assert.False(paging.UpdatePageModel(23, 3));
        }

        [Fact]
        public void APausedRepeatDeliveryOffersResumeAndNoSkip()
        {
            // The cell resolves a messenger when it is built, so one must be registered first.
            CoreTestHost.EnsureMessenger();
            RepeatItemInfoCellViewModel Cell(string status) => new RepeatItemInfoCellViewModel(new RepeatDelivery
            {
                RepeatDeliveryProduct = new InCartProduct { Name = "Kibble", Quantity = 2, UserPrice = new Price() },
                RepeatDeliveryStatus = new RepeatDeliveryStatus { RepeatDeliveryStatusId = status, ShipmentIntervalLabel = "Every 4 weeks", NextShipDate = new DateTime(2030, 3, 9), ShipmentLastDateToChange = new DateTime(2030, 3, 7) }
            }, _ => null, _ => null, null);

            var active = Cell("active");
            // The next ship date shows as a short month name and a two-digit day.
            Assert.Equal("Mar 09", active.NextDeliveryText);
            Assert.True(active.IsSkipButtonVisible);
            Assert.True(active.IsLastChanceDateVisible);

            // Status "suspended" reads as paused. The pause button turns into Resume, and skip and
            // the last-change date are hidden.
            var paused = Cell("suspended");
            Assert.Equal("Paused", paused.NextDeliveryText);
            Assert.Equal("Resume", paused.PauseButtonText);
            Assert.False(paused.IsSkipButtonVisible);
            Assert.False(paused.IsLastChanceDateVisible);
        }
    }
}
