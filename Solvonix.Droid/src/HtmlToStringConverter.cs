/*
 * Turns an HTML string into plain text using Android's Html parser, with a tag handler that writes
 * list items as indented bullets. Null or empty input is returned as is, and the result is
 * trimmed.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using MvvmCross.Converters;
using Org.Xml.Sax;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
    public class HtmlToStringConverter : MvxValueConverter<string, string>
    {
        /// <summary>
        /// A new handler is created for each conversion, so its state starts fresh every time.
        /// </summary>
        public class TagHandler : Java.Lang.Object, Android.Text.Html.ITagHandler
        {
            bool first = true;
            String parent = null;
            int index = 1;

            public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
            {
                // The parser calls this for both the opening and the closing tag. first flips on
                // every li call, ignoring opening, so a bullet is written on one call and skipped
                // on the next.
                if (tag.Equals("li"))
                {
                    var lastChar = '\0';

                    if (output.Length() > 0)
                    {
                        lastChar = output.CharAt(output.Length() - 1);
                    }

                    if (first)
                    {
                        // A newline is added first only when the text does not already end in one,
                        // so no blank line appears before the bullet.
                        if (lastChar == '\n')
                        {
                            output.Append("\t•  ");
                        }
                        else
                        {
                            output.Append("\n\t•  ");
                        }
                        first = false;
                    }
                    else
                    {
                        first = true;
                    }
                }
            }
        }

        protected override string Convert(string value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            string retVal = null;

            // Below Android N only the older overload exists; warning 618 about it being obsolete
            // is suppressed.
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.N)
            {
                #pragma warning disable 618
                retVal = Html.FromHtml(value, null, new HtmlToStringConverter.TagHandler())
                    .ToString().Trim();
                #pragma warning restore 618
            }
            else
            {
                // Compact mode separates block elements with a single line break.
                retVal = Html.FromHtml(value, FromHtmlOptions.ModeCompact, null, new HtmlToStringConverter.TagHandler())
                    .ToString().Trim();
            }

            return retVal;
        }
    }
}
