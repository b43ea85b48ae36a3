/*
 * Formats a decimal as US dollars with two decimals and writes negatives sign first, so -5 gives
 * -$5.00 rather than the parenthesised form.
 */
using System.Globalization;

namespace Solvonix.Core
{
    public static class CurrencyExtensions
    {
        public static string AsUSDollars(this decimal currency)
        {
            var usCulture = new CultureInfo("en-US");
            usCulture.NumberFormat.CurrencyNegativePattern = 1;

            return currency.ToString("C2", usCulture);
        }
    }
}
