/*
 * Builds display strings from an address, decides whether a prescription repeat delivery is still
 * pending, and offers an add-or-replace helper for dictionaries. The address methods share one
 * pattern: a null address gives an empty string. Otherwise the parts are appended to a
 * StringBuilder, and a separator goes in only before parts that are present.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using System.Text;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public static class DTOExtensions
    {
        public static string GetFullStreet(this IAddress address)
        {
            if (address == null) { return string.Empty; }
            var addressBuilder = new StringBuilder();

            addressBuilder.Append(address.Street1);

            if (!string.IsNullOrEmpty(address.Street2))
            {
                // For example, Street1 "1 Main" with Street2 "Apt 2" gives "1 Main, Apt 2".
                addressBuilder.Append($", {address.Street2}");
            }

            return addressBuilder.ToString();
        }

        public static string GetCityStateZip(this IAddress address)
        {
            if (address == null) { return string.Empty; }
            var addressBuilder = new StringBuilder();

            // City is appended even when empty. "Austin", "TX", "78701" gives "Austin, TX 78701",
            // and an empty State gives "Austin 78701".
            addressBuilder.Append(address.City);
           
            if (!string.IsNullOrEmpty(address.State))
            {
                addressBuilder.Append($", {address.State}");
            }
            
            if (!string.IsNullOrEmpty(address.Zip))
            {
                addressBuilder.Append($" {address.Zip}");
            }
           
            return addressBuilder.ToString();
        }

        public static string GetStreetCityStateZip(this IAddress address, bool includeStreet2 = true,bool useCommasForAll =true)
        {
            if (address == null) { return string.Empty; }
            // The delimiter goes only before city and state, while street 2 and zip always follow
            // a single space. The defaults therefore give "1 Main Apt 2, Austin, TX 78701".
            var delimieter = useCommasForAll ? ", " : " ";
            var addressBuilder = new StringBuilder();

            addressBuilder.Append(address.Street1);

            if (!string.IsNullOrWhiteSpace(address.Street2) & includeStreet2)
            {
                addressBuilder.Append($" {address.Street2}");
            }

            if (!string.IsNullOrWhiteSpace(address.City))
            {
                addressBuilder.Append($"{delimieter}{address.City}");
            }

            if (!string.IsNullOrWhiteSpace(address.State))
            {
                addressBuilder.Append($"{delimieter}{address.State}");
            }

            // A zip of "0" is treated like a missing zip and left out.
            if (!string.IsNullOrWhiteSpace(address.Zip) && !address.Zip.Equals("0"))
            {
                addressBuilder.Append($" {address.Zip}");
            }

            return addressBuilder.ToString();
        }

        /// <summary>
        /// Get value indicating if Repeat Delivery is in pending state.
        /// </summary>
        /// <param name="rd"></param>
        /// <returns>Boolean.</returns>
        public static  bool IsRepeatDeliveryPendingRx(this RepeatDelivery rd)
        {
            // Both public overloads read the same two fields and pass them to the private helper.
            // A null rd throws NullReferenceException before the helper runs.
            return IsRepeatDeliveryPendingRx(rd.IsRx, rd.RepeatDeliveryStatus?.NextShipDate);
        }

        public static bool IsRepeatDeliveryPendingRx(this RepeatDeliveryListing rd)
        {
            return IsRepeatDeliveryPendingRx(rd.IsRx, rd.RepeatDeliveryStatus?.NextShipDate);
        }

        private static bool IsRepeatDeliveryPendingRx(bool isRx , DateTime? nextShipDate)
        {
            //vSdd current shipping date is only returned for Rx subscriptions.
            if(isRx)
            {
                // For a prescription, pending means there is no next ship date: both a null date
                // and DateTime.MinValue count. Non-prescription deliveries are never pending.
                return (nextShipDate.GetValueOrDefault() == default(DateTime));
            }

            return false;
        }

        /// <summary>
        /// Overwrites the value when the key exists and adds it otherwise. A repeated key therefore
        /// never raises the duplicate-key ArgumentException that Add alone would.
        /// </summary>
        public static void CreateNewOrUpdateExisting<TKey, TValue>(this IDictionary<TKey, TValue> map, TKey key, TValue value)
        {
            if (map.ContainsKey(key))
            {
                map[key] = value;
                return;
            }

            map.Add(key, value);
        }
    }
}
