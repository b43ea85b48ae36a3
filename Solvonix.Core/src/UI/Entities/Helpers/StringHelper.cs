using System.Text.RegularExpressions;
using Humanizer;

namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// A card line as a screen reader should speak it: each number is spelled out in words,
        /// so "2 of 5 left" reads "two of five left". Null stays null.
        /// </summary>
        public static string DigitToStringLineText(string text)
        {
            if (text == null)
                return null;

            return Regex.Replace(text, @"\d+", m => long.TryParse(m.Value, out var number) ? number.ToWords() : m.Value);
        }
    }
}
