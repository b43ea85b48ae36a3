/*
 * Builds Branch SDK events from checkout and app activity, then sends them through the shared
 * Branch instance. Send exceptions are logged as warnings instead of being thrown. A checkout
 * becomes a PURCHASE event carrying transaction totals, joined coupons and per-SKU shipment data.
 * Other events carry a name plus optional custom pairs. Email is only ever added as an MD5 hash,
 * and the User overload reduces a user to email and loyalty id before delegating.
 */
using BranchXamarinSDK;
using Solvonix.Core;
using Solvonix.DataObjects;
using System.Linq;
using System;
using System.Collections.Generic;

namespace Solvonix.Shared
{
    public class BranchEventtrackingService : IBranchEventTrackingService
    {
        private readonly ILogger _logger;

        public BranchEventtrackingService(ILogger logger)
        {
            _logger = logger;
        }

        public void TrackCheckout(string email, string pals, string orderId, decimal revenue, decimal taxes, decimal shipping, List<string> coupons, List<Shipment> cartShipments, bool pickupIsCurbside)
        {
            Branch branch = Branch.GetInstance();
            BranchEvent eventObj = new BranchEvent(BranchEventType.PURCHASE);
            eventObj.SetTransactionID(orderId);
            // Decimal amounts are cast to float before being set, so values with many digits can
            // lose precision.
            eventObj.SetRevenue((float)revenue);
            eventObj.SetTax((float)taxes);
            eventObj.SetShipping((float)shipping);
            if (!string.IsNullOrEmpty(email))
				eventObj.AddCustomData("Email", HashProvider.StringToMd5Hash(email));
            if (!string.IsNullOrEmpty(pals))
				eventObj.AddCustomData("Pals", pals);
			if (coupons != null && coupons.Any())
			{
                // Coupons are joined with ", " in list order, so ["A","B"] becomes "A, B". The
                // coupon is set only when the list has at least one entry.
                string coupon = string.Empty;
                for (int i = 0; i < coupons.Count; i++)
				{
                    if (i > 0)
						coupon += ", ";
                    coupon += coupons[i];
				}
                eventObj.SetCoupon(coupon);
			}
            if (cartShipments != null && cartShipments.Any())
            {
                foreach (var shipment in cartShipments)
                {
                    string shippingMethodID = shipment.ShippingMethod.Id;
                    // Only the method id "PickupInStore" marks a shipment as pickup (BOPUS).
                    bool isBopus = shippingMethodID == "PickupInStore";
                    foreach (var product in shipment.Products)
                    {
                            // Each key is suffixed with the SKU so every product gets its own
                            // entries. For example, SKU 123 with quantity 2 adds "Quantity|123" =
                            // "2".
                            eventObj.AddCustomData($"Quantity|{product.Sku}", product.Quantity.ToString());
                            eventObj.AddCustomData($"ShippingMethod|{product.Sku}", shippingMethodID);
                            eventObj.AddCustomData($"RepeatDelivery|{product.Sku}", product.HasRepeatDeliverySelected.ToString());
                            eventObj.AddCustomData($"BOPUS|{product.Sku}", isBopus.ToString());
                        // The curbside flag is added only for pickup products.
                        if (isBopus)
							eventObj.AddCustomData($"Curbside|{product.Sku}", pickupIsCurbside.ToString());
					}
                }
            }
            // Failures inside SendEvent are caught and logged, so they never reach the caller.
            try
            {
                branch.SendEvent(eventObj);
            }
            catch (Exception ex)
			{
                _logger.Warn("Branch", $"Exception from Branch on checkout: {ex.Message}; {ex.StackTrace}");
            }
        }

        public void TrackEvent(string eventName, string email, string pals, Dictionary<string, string> data = null)
        {
            Branch branch = Branch.GetInstance();
            BranchEvent eventObj = new BranchEvent(eventName);
            if (!string.IsNullOrEmpty(email))
                eventObj.AddCustomData("Email", HashProvider.StringToMd5Hash(email));
            if (!string.IsNullOrEmpty(pals))
                eventObj.AddCustomData("Pals", pals);
            // Caller pairs are added unchanged after Email and Pals.
            if (data != null && data.Any())
			{
                foreach (var item in data)
                    eventObj.AddCustomData(item.Key, item.Value);
			}
            try
            {
                branch.SendEvent(eventObj);
            }
            catch (Exception ex)
            {
                _logger.Warn("Branch", $"Exception from Branch on {eventName}: {ex.Message}; {ex.StackTrace}");
            }
        }

        public void TrackEvent(string eventName, User user, Dictionary<string, string> data = null)
		{
			// A null email becomes empty, and the loyalty id is used only when IsLoyaltyCardValid.
			// Empty strings make the core overload skip those fields.
			if (user != null)
				TrackEvent(eventName, user.Email ?? string.Empty, user.IsLoyaltyCardValid ? user.LoyaltyCard.Id : string.Empty, data);
			else
                TrackEvent(eventName, string.Empty, string.Empty, data);
		}
    }
}
