/*
 * Sorts a cart's or order's shipments into store pickup, same-day and shippable groups, and checks
 * whether a cart offers both kinds of rewards offers. The Cart and OrderDetail overloads run each
 * shipment through the same predicates, so both types are sorted the same way. The Has methods
 * give false when the cart, order or shipment list is null. The Get methods give null in that
 * case.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net.Http;
using Solvonix.DataObjects;
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Solvonix.Core
{
    public static class CartOrderDetailExtensions
    {
        public static bool HasBopusItems(this Cart cart) => cart?.Shipments?.Any(IsBopusPredicate) ?? false;
        public static bool HasBopusItems(this OrderDetail order) => order?.Shipments?.Any(IsBopusPredicate) ?? false;
        public static List<Shipment> GetBopusItems(this Cart cart) => cart?.Shipments?.Where(IsBopusPredicate).ToList();
        public static List<Shipment> GetBopusItems(this OrderDetail order) => order?.Shipments?.Where(IsBopusPredicate).ToList();

        /// <summary>
        /// A shipment is shippable when at least one of its products is not store pickup and the
        /// shipment is not same-day. Same-day shipments therefore never appear in the shippable
        /// lists.
        /// </summary>
        public static bool HasShippables(this Cart cart) => cart?.Shipments?.Any(HasShippablesPredicate) ?? false;
        public static bool HasShippables(this OrderDetail order) => order?.Shipments?.Any(HasShippablesPredicate) ?? false;
        public static List<Shipment> GetShippables(this OrderDetail order) => order?.Shipments?.Where(HasShippablesPredicate).ToList();
        public static List<Shipment> GetShippables(this Cart cart) => cart?.Shipments?.Where(HasShippablesPredicate).ToList();

        /// <summary>
        /// Builds the same-day list and then counts it. A null order or shipment list makes the
        /// null-lifted comparison false.
        /// </summary>
        public static bool HasSameDayItems(this OrderDetail order) => GetSameDayItems(order)?.Count > 0;
        public static List<Shipment> GetSameDayItems(this OrderDetail order) => order?.Shipments?.Where(IsSameDayPredicate)?.ToList();

        // PREDICATES
        public static bool HasShippablesPredicate(this Shipment s) => s?.Products?.Any(IsProductShippablePredicate) is true && !IsSameDayPredicate(s);
        /// <summary>
        /// A product is shippable unless its chosen purchasing option is store pickup, matched
        /// ignoring case. There are no null checks here, so a null product, option or FieldId
        /// throws NullReferenceException.
        /// </summary>
        public static bool IsProductShippablePredicate(this InCartProduct p) => !p.PurchasingOptionsFilled.FieldId.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// A shipment is store pickup when its shipping method id equals PickUpInStore, ignoring
        /// case. A missing shipment, method or id gives false.
        /// </summary>
        public static bool IsBopusPredicate(this Shipment s) => s?.ShippingMethod?.Id?.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase) == true;
        public static bool IsSameDayPredicate(this Shipment s) => s?.IsSameDayDelivery ?? false;

        /// <summary>
        /// True only when the offers include at least one nutrition bonus offer and at least one
        /// other offer. A null cart or null offer list gives false.
        /// </summary>
        public static bool HasMultiplePalsTypesAvailable(this Cart cart)
        {
            var palsRewardsOffersAvailable = cart?.PalsRewardsOffersAvailable;

            var hasPalsOffersAvailable = palsRewardsOffersAvailable?.Any(p => !p.IsNutritionBonus) ?? false;
            var hasNutritionBonusOffersAvailable = palsRewardsOffersAvailable?.Any(p => p.IsNutritionBonus) ?? false;

            return hasPalsOffersAvailable && hasNutritionBonusOffersAvailable;
        }
    }
}
