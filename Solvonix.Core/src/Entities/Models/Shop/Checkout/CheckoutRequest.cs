/*
 * Checkout data: order id, pickup person and curbside car details, complete-care flags and
 * category names, tip, delivery instructions, financing option, Apple Pay flag, shipping address
 * and payment method. Its fields are a subset of CheckoutPayload's.
 */
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Payment;

namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class CheckoutRequest
    {
        public string OrderId { get; set; }
        /// <summary>
        /// These pickup fields match those of PickupPerson by name, which also carries the curbside
        /// car fields.
        /// </summary>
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
        public List<string> CompleteCareEmptyCategoryFulfillmentNames { get; set; }
        /// <summary>
        /// Tip and FinancingOption are strings, so amounts and choices arrive as text.
        /// </summary>
        public string Tip { get; set; }
        public string DeliveryInstructions { get; set; }
        public string FinancingOption { get; set; }
        public bool IsApplePay { get; set; }
        public ShippingAddress ShippingAddress { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
    }
}
