/*
 * Full order record that groups shipments, the payment method, summary totals, the shipping
 * address, gift cards and store information with the order id and date. Its lists have no
 * initializer and stay null until set.
 */
using System.Collections.Generic;
using System;
namespace Solvonix.DataObjects
{
    public class OrderDetail
    {
        public string Id { get; set; }
        public List<Solvonix.DataObjects.Shipment>Shipments { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public string UsersPalsRewardsId { get; set; }
        public OrderSummary OrderSummary { get; set; }
        public Address ShippingAddress { get; set; }
        public List<GiftCard> GiftCard { get; set; }
        public Store StoreInfo { get; set; }
        public bool IsServiceOrder { get; set; }
        public DateTime OrderDate { get; set; }
    }
}
