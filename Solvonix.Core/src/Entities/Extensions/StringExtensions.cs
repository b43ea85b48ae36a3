using System.Linq;

namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// Blank means null, empty or only white space.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsBlank(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotBlank(this string value)
        {
            return !value.IsBlank();
        }

        public static bool IsPopulated(this string value)
        {
            return !value.IsBlank();
        }

        /// <summary>The number in the text, or defaultValue when it is not a whole number.</summary>
        public static int ParseInt(this string value, int defaultValue)
        {
            return int.TryParse(value, out var number) ? number : defaultValue;
        }

        public static int? ParseNullableInt(this string value)
        {
            return int.TryParse(value, out var number) ? number : (int?)null;
        }

        /// <summary>
        /// Digits spaced out ("12345" reads "1 2 3 4 5") so a screen reader says each digit.
        /// </summary>
        public static string NumberToAccessibilityText(this string value)
        {
            return value == null ? null : string.Join(" ", value.Where(c => !char.IsWhiteSpace(c)));
        }
    }
}
