/*
 * Converts strings: it checks for Apple private relay email addresses, title-cases text, maps
 * payment method names to PaymentMethodType, and pulls a scroll position out of web event log
 * messages.
 */
using Solvonix.DataObjects;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Solvonix.Core
{
    public static class StringExtensions 
    {
        /// <summary>
        /// The pattern is anchored at both ends, so only word characters may come before the @.
        /// Dots or plus signs in the local part make the match fail.
        /// </summary>
        static Regex _isApplePrivateRelayRegEx = new Regex("^\\w+@privaterelay\\.appleid\\.com$");

        /// <summary>
        /// A null email makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        public static bool IsAppleRelayAddress(this string email) => _isApplePrivateRelayRegEx.IsMatch(email);

        public static string ToTitleCase(this string text)
        {
            var result = text;
            if(!string.IsNullOrEmpty(text))
            {
                // Lowering first is needed because TextInfo.ToTitleCase leaves all-caps words
                // unchanged. For example, "BIG dog" becomes "Big Dog".
                text = text.ToLower();
                result = new CultureInfo("en-US", false).TextInfo.ToTitleCase(text);
            }
            
            return result;
        }

        public static string ToTitleCase_depricated(this string text)
        {
            var result = text;
            StringBuilder output = new StringBuilder();
            string delimiter = null;
            if (text != null)
            {
                String[] arr = text.Split(' ');
                if (arr != null && arr.Length > 0)
                {
                    var count = arr.Length;
                    for (int index = 0; index < count; index++)
                    {
                        var word = arr[index];
                        // An empty word, as produced by two spaces in a row, ends the loop, so any
                        // words after it are dropped.
                        if (word == null || word.Length <= 0) { break; }

                        string rest = word.ToLower();
                        int restLength = rest.Length;
                        string first = word[0].ToString();

                        // The first character is taken from the original word and upper-cased, and
                        // the rest comes from the lowered copy. For example, "mIXED" gives
                        // "Mixed".
                        output.Append($"{delimiter}{first.ToUpper()}{rest.Substring(1,restLength-1)}");
                        delimiter = " ";
                    }
                }

                result = output.ToString();
            }
            return result;
        }

        public static PaymentMethodType ToPaymentMethodType(this string name)
        {
            // Names are lowered before matching, so matching ignores case. Any unknown name falls
            // through to VISA, and a null name throws.
            switch (name.ToLower())
            {
                case "americanexpress":
                    return PaymentMethodType.AmericanExpress;
                case "giftcard":
                    return PaymentMethodType.GiftCard;
                case "discover":
                    return PaymentMethodType.Discover;
                case "mastercard":
                    return PaymentMethodType.MasterCard;
                case "paypal":
                    return PaymentMethodType.paypal;
                case "petcocreditcard":
                    return PaymentMethodType.SolvonixCreditCard;
                case "solvonix mastercard":
                    return PaymentMethodType.Solvonix_MasterCard;
                case "solvonix uplcc":
                    return PaymentMethodType.Solvonix_uPLCC;
                default:
                    return PaymentMethodType.VISA;
            }
        }

        // Web Event Message.Body (Scroll Events) ==>> Scroll Value
        public static WebEventScrollResult LogMessageToScrollValue(this string message)
        {
            // A null or empty message, or a message without a scroll phrase, gives a default
            // result with ShouldScroll false.
            if (string.IsNullOrEmpty(message))
            {
                return new WebEventScrollResult();
            }

            var shouldScroll = message.Contains("scroll window to") || message.Contains("scroll parent to");

            if (shouldScroll)
            {
                // Splitting on runs of non-digits leaves only the digit groups, which are then
                // joined with a dot. For example, "scroll window to 120.5" yields "120" and "5",
                // which parse as 120.5.
                var splitNonNumbers = Regex.Split(message, @"\D+");
                var scrollValues = System.Linq.Enumerable.Where(splitNonNumbers, p => !string.IsNullOrEmpty(p));

                var didConvert = double.TryParse(string.Join(".", scrollValues), NumberStyles.Float, CultureInfo.InvariantCulture, out double scrollValue);
                // If the message has no digits, the joined string is empty, the parse fails, and
                // the default result is returned.
                if (didConvert)
                {
                    return new WebEventScrollResult { ShouldScroll = true, Value = scrollValue };
                }
            }

            return new WebEventScrollResult();
        }
    }

}
