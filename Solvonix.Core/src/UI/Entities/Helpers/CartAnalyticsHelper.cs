/*
 * Builds a flat string-to-string map of cart properties for analytics events. It first resolves
 * the shipping method of the shipment holding the product being added. Then one pass over every
 * product of every shipment tallies quantities, values and SKUs for the pickup, repeat-delivery
 * and prescription groups. Cart-wide value and size come from the order summary. A null cart or
 * one with no shipments yields an empty map.
 */
using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Cart;

namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class CartAnalyticsHelper
    {
        public static Dictionary<string, string> GetCartAnalyticsBaseProperties(Cart cart, string productToAddId)
        {
            var properties = new Dictionary<string, string>();

            // Callers of an empty cart get no keys at all, not zeroed ones.
            if (cart.IsNull() || cart.Shipments.IsEmpty())
                return properties;

            if (!productToAddId.IsBlank())
            {
                if (cart.Shipments != null && cart.Shipments.Any())
                {
                    // Takes the first shipment whose products include the given id; same-day is
                    // tested before pickup, then shippable.
                    var falsefinder = cart.Shipments.Where(x => x.Products.Any(product => product.Id == productToAddId)).Select(shipment => shipment).First();
                    if (falsefinder.IsSameDayPredicate())
                    {
                        properties.Add("Shipping Method", "Same Day Delivery");
                    }
                    else if (falsefinder.IsBopusPredicate())
                    {
                        properties.Add("Shipping Method", "Pickup");
                    }
                    else if (falsefinder.HasShippablesPredicate())
                    {
                        properties.Add("Shipping Method", "One Time Delivery");
                    }
                }
                // TryAdd keeps a resolved method and otherwise stores the literal text "null", so
                // the key is present whenever an id was passed.
                properties.TryAdd("Shipping Method", "null");
            }

            // Sizes sum quantities, not lines: two lines of quantity 3 give 6.
            var bopusAdded = default(int); // cart size
            var rdAdded = default(int); // cart size
            var rxAdded = default(int); // cart size
            var storeId = default(int);
            var bopusValue = default(decimal); // cart value
            var rxValue = default(decimal); // cart value
            var rdValue = default(decimal); // cart value
            var bopusItemsList = new List<string>();
            var rdItemsList = new List<string>();
            var rxItemsList = new List<string>();
            var itemsinCartList = new List<string>();
            // Each flag turns true once any product lands in its group.
            var isBopusShipment = default(bool);
            var isRdShipment = default(bool);
            var isRxShipment = default(bool);

            foreach (var shipment in cart.Shipments)
            {
                foreach (var product in shipment.Products)
                {
                    // Every SKU is listed, including products in none of the three groups.
                    itemsinCartList.Add(product.Sku);

                    // Pickup is decided per shipment, so its products count as pickup even if
                    // repeat-delivery or Rx; the else-if chain puts each product in one group at
                    // most.
                    if (shipment.IsBopusPredicate())
                    {
                        bopusAdded += product.Quantity;
                        bopusItemsList.Add(product.Sku);
                        // Value is unit price times quantity, e.g. 4.50 x 2 adds 9.00.
                        bopusValue += product.UserPrice.GetActualPrice() * product.Quantity;

                        // Overwritten for each pickup product, so it ends as the last one visited;
                        // a null StoreId gives 0.
                        storeId = product.StoreId ?? default;
                        isBopusShipment = true;
                    }
                    else if (product.RepeatDelivery)
                    {
                        rdAdded += product.Quantity;
                        // Only this group passes checkRepeatDeliveryPrice: true to the price
                        // lookup.
                        rdValue += product.UserPrice.GetActualPrice(checkRepeatDeliveryPrice: true) * product.Quantity;
                        rdItemsList.Add(product.Sku);
                        isRdShipment = true;
                    }
                    else if (product.IsRxMedicine)
                    {
                        rxAdded += product.Quantity;
                        rxItemsList.Add(product.Sku);
                        rxValue += product.UserPrice.GetActualPrice() * product.Quantity;
                        isRxShipment = true;
                    }
                }
            }

            properties.Add("bopusAdded", isBopusShipment.ToString());
            properties.Add("bopusCartSize", bopusAdded.ToString());
            properties.Add("bopusCartValue", bopusValue.ToString());
            // Empty groups get the literal text "(empty string)"; itemsinCart has no such
            // substitute.
            properties.Add("bopusItemsInCart", bopusItemsList.IsEmpty() ? "(empty string)" : string.Join(',', bopusItemsList));
            properties.Add("bopusStoreId", storeId.ToString());
            properties.Add("itemsinCart", string.Join(',', itemsinCartList));
            properties.Add("rdAdded", isRdShipment.ToString());
            properties.Add("rdCartSize", rdAdded.ToString()); // number of RD products in cart
            properties.Add("rdCartValue", rdValue.ToString());
            properties.Add("rdItemsInCart", rdItemsList.IsEmpty() ? "(empty string)" : string.Join(',', rdItemsList));
            properties.Add("rxAdded", isRxShipment.ToString());
            properties.Add("rxCartSize", rxAdded.ToString()); // number of Rx products in cart
            properties.Add("rxCartValue", rxValue.ToString());
            properties.Add("rxItemsInCart", rxItemsList.IsEmpty() ? "(empty string)" : string.Join(',', rxItemsList));
            // Total minus taxes, e.g. 55.00 with 5.00 tax gives 50.00, independent of the group
            // sums above.
            properties.Add("cartValue", (cart.OrderSummary.Total - cart.OrderSummary.Taxes).ToString());
            properties.Add("cartSize", cart.OrderSummary.ItemCount.ToString());

            return properties;
        }
    }
}
