/*
 * Holds regular expression patterns as string constants for US and Canadian postal codes and relay
 * email addresses.
 */
namespace Solvonix.Core
{
    public static class RegularExpressions
    {
        /// <summary>
        /// Matches five digits, optionally followed by a hyphen or whitespace and four more digits;
        /// for example 12345 and 12345-6789 both match.
        /// </summary>
        public const string UsZipRegEx = @"^\d{5}(?:[-\s]\d{4})?$";
        /// <summary>
        /// Requires letter-digit-letter, at most one space, then digit-letter-digit, using only the
        /// listed uppercase letters. For example, A1B 2C3 matches but a1b 2c3 does not.
        /// </summary>
        public const string CaZipRegEx = @"^([ABCEGHJKLMNPRSTVXY]\d[ABCEGHJKLMNPRSTVWXYZ])\ {0,1}(\d[ABCEGHJKLMNPRSTVWXYZ]\d)$";
        public const string ApplePrivateRelayRegEx = @"^\w+@privaterelay\.appleid\.com$";
    }
}
