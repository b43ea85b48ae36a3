/*
 * Lower-cases bound text by the current culture's rules; null and empty strings pass through
 * unchanged.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class ToLowerConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value.ToLower();
        }
    }
}
