/*
 * Carries the data for placing an order: order id, pickup person and curbside car details,
 * complete-care flags, same-day window, tip, delivery instructions, financing, address, payment
 * method, Apple Pay and Klarna choices, and repeat-delivery-via-same-day opt-ins. It holds every
 * field of CheckoutRequest and adds the device id, the same-day window ids, the Klarna flag and
 * response, and the two opt-in flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Klarna;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Payment;

namespace Solvonix.Core.Entities.Models.Shop.Checkout
{   
    public class CheckoutPayload
    {
        public string OrderId { get; set; }
        public string BopusPickupPerson { get; set; }
        public string BopusPickupPersonFirstName { get; set; }
        public string BopusPickupPersonLastName { get; set; }
        public string BopusPickupPersonEmail { get; set; }
        public string BopusPickupPersonPhone { get; set; }
        public bool HasCompleteCareOneTimePurchase  { get; set; }
        public bool HasCompleteCareNewlyScheduledRepeatDelivery { get; set; }
        public bool HasCompleteCareEmptyCategoryFulfillment { get; set; }
        public bool CurbsideBopusOrder  { get; set; }
        public string CurbsideBopusCarModel { get; set; }
        public string CurbsideBopusCarBrand { get; set; }
        public string CurbsideBopusCarColor { get; set; }
        public string CurbsideBopusCarStyle { get; set; }
        public string CurbsideBopusCarLicensePlateNumber { get; set; }
        public string AciDeviceId { get; set; }
        /// <summary>
        /// Serialized as "SDDWindowId" and "SDDWindowFieldId", and the keys must keep this exact
        /// casing even though the C# names use Sdd.
        /// </summary>
        [JsonProperty("SDDWindowId")]
        public string SddWindowId { get; set; }
        [JsonProperty("SDDWindowFieldId")]
        public string SddWindowFieldId { get; set; }
        public List<string> CompleteCareEmptyCategoryFulfillmentNames { get; set; }
        /// <summary>
        /// Tip is a string here, while Cart holds its tip amount as a decimal.
        /// </summary>
        public string Tip { get; set; }
        public string DeliveryInstructions { get; set; }
        public string FinancingOption { get; set; }
        public bool IsApplePay { get; set; }
        public bool IsKlarnaPay { get; set; }
        public ShippingAddress ShippingAddress { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public KlarnaRedirectResponse KlarnaInfo { get; set; }
        public bool RdViaSddOptedIn { get; set; }
        public bool RdViaSddSmsOptedIn { get; set; }
    }
}
