/*
 * Turns an HTML markup string into Android spanned text for binding, parsed in legacy HTML mode. A
 * null string gives a null result rather than an empty span.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class TextToSpannedConverter : MvxValueConverter<string, ISpanned>
    {
        protected override ISpanned Convert(string markedUpText, Type targetType, object parameter, CultureInfo culture)
        {
            ISpanned spannedText = null;
            if (markedUpText != null)
            {
                spannedText = Html.FromHtml(markedUpText, FromHtmlOptions.ModeLegacy);
            }
            return spannedText;
        }
    }
}
