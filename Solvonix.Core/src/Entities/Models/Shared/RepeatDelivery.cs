/*
 * Gathers the full detail of one repeat delivery order. That detail covers the main product, the
 * one-time add-ons, payment, the shipping address and its suggestions, the status, the order
 * summary and the instruction texts. Two properties are computed from other members and have no
 * setters.
 */
using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Payment;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class RepeatDelivery
    {
        public string RepeatDeliveryOrderId { get; set; }

        public InCartProduct RepeatDeliveryProduct { get; set; }

        public List<InCartProduct> OneTimeAddOnProducts { get; set; }

        public PaymentMethod PaymentMethod { get; set; }

        public RepeatDeliveryStatus RepeatDeliveryStatus { get; set; }

        public Address ShippingAddress { get; set; }

        public List<Address> SuggestedAddresses { get; set; }

        public bool IsRx { get; set; }

        public string VetName { get; set; }

        public string PetName { get; set; }

        /// <summary>
        /// True when the status ID equals "active", ignoring case, so "Active" also counts. It is
        /// false when RepeatDeliveryStatus is null. RepeatDeliveryStatus.ACTIVE_STATUS resolves to
        /// the type's constant even though a property has the same name.
        /// </summary>
        public bool IsActive => RepeatDeliveryStatus?.RepeatDeliveryStatusId.Equals(RepeatDeliveryStatus.ACTIVE_STATUS, StringComparison.OrdinalIgnoreCase) ?? false;

        public OrderSummary OrderSummary { get; set; }

        public string EstimatedTotalText { get; set; }

        public string ErrorText { get; set; }

        public string FeedingInstructions { get; set; }

        public string DeliveryInstructions { get; set; }

        /// <summary>
        /// Reads the flag from the main product and falls back to false when no product is set.
        /// </summary>
        public bool IsFreshPetItem => RepeatDeliveryProduct?.IsFreshPetItem ?? false;
    }
}
