/*
 * Handles only binding from view to view model: phone number separators are stripped, and null or
 * empty text becomes null.
 */
using System;
using Android.Telephony;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class StringToUnformatedStringConverter : MvxValueConverter<string, string>
    {
        protected override string ConvertBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {          
            return string.IsNullOrEmpty(value) ? null : PhoneNumberUtils.StripSeparators(value);
        }
    }
}
