/*
 * Extension methods that build one-line display strings from an Address, with ShippingAddress
 * overloads that first wrap the value in a new Address and call the Address version. Each Address
 * method returns an empty string for a null address. Optional parts are added only when the
 * IsBlank or IsPopulated check on that field allows it, so a missing part adds no extra separator.
 */
using Solvonix.Core.Entities.Models.Shared;
using System.Text;

namespace Solvonix.Core.Entities.Extensions
{
    public static class AddressExtensions
    {
        /// <summary>
        /// Street1 always starts the result, even when it is empty. Street2 follows after a comma,
        /// so "1 Main St" and "Apt 4" give "1 Main St, Apt 4".
        /// </summary>
        public static string GetFullStreet(this Address address)
        {
            if (address == null) return string.Empty;

            var output = new StringBuilder();
            output.Append(address.Street1);
            if (!address.Street2.IsBlank())
                output.Append($", {address.Street2}");

            return output.ToString();
        }

        public static string GetCityStateZip(this ShippingAddress shippingAddress)
        {
            Address address = new(shippingAddress);
            return GetCityStateZip(address);
        }

        /// <summary>
        /// City, State and Zip join as "Reno, NV 89501". The zip is set off by a space rather than
        /// a comma, and a Zip of exactly "0" is left out.
        /// </summary>
        public static string GetCityStateZip(this Address address)
        {
            if (address == null) return string.Empty;

            var output = new StringBuilder();
            output.Append(address.City);

            if (!address.State.IsBlank())
                output.Append($", {address.State}");

            if (!address.Zip.IsBlank() && address.Zip != "0")
                output.Append($" {address.Zip}");

            return output.ToString();
        }

        public static string GetCityStateZipForAccessibility(this Address address)
        {
            if (address == null) return string.Empty;

            var output = new StringBuilder();
            output.Append(address.City);

            if (!address.State.IsBlank())
                output.Append($", {address.State}");

            // The zip is passed through NumberToAccessibilityText before it is added, so this
            // method differs from GetCityStateZip in how Zip is rendered and checked.
            if (!address.Zip.IsBlank())
                output.Append($" {address.Zip.NumberToAccessibilityText()}");

            return output.ToString();
        }

        public static string GetStreetCityStateZip(this ShippingAddress shippingAddress, bool includeStreet2 = true, bool useCommasForAll = true)
        {
            Address address = new(shippingAddress);
            return GetStreetCityStateZip(address, includeStreet2, useCommasForAll);
        }

        public static string GetStreetCityStateZip(this Address address, bool includeStreet2 = true, bool useCommasForAll = true)
        {
            if (address.IsNull()) return string.Empty;
            
            // useCommasForAll picks the separator used before City and State only. Street2 always
            // gets a single space, and Zip always gets a space. With commas off, "1 Main", "Reno",
            // "NV" and "89501" become "1 Main Reno NV 89501"; with commas on they become "1 Main,
            // Reno, NV 89501".
            var delimeter = useCommasForAll ? ", " : " ";
            var output = new StringBuilder();
            output.Append($"{address.Street1}");
            
            if (address.Street2.IsPopulated() && includeStreet2) 
                output.Append($" {address.Street2}");

            if (address.City.IsPopulated()) 
                output.Append($"{delimeter}{address.City}");

            if (address.State.IsPopulated()) 
                output.Append($"{delimeter}{address.State}");

            if (address.Zip.IsPopulated() && address.Zip != "0")
                output.Append($" {address.Zip}");

            return output.ToString();
        }
    }
}
