/*
 * Provides the Android IPhoneNumberFormatHelper, registered with the Xamarin.Forms
 * DependencyService, which returns a phone number formatted for display.
 */
using System;
using Android.Telephony;
using Solvonix.Core;
using Solvonix.Droid;
using Java.Util;
using Xamarin.Forms;
using Android.OS;
using Android.Content;

[assembly: Dependency(typeof(PhoneNumberFormatHelper))]
namespace Solvonix.Droid
{
    public class PhoneNumberFormatHelper : IPhoneNumberFormatHelper
    {
        public string GetPhoneNumber(string phoneNumber)
        {
            var phoneNumberNotFormatted = phoneNumber;
            // Null, whitespace-only and one-character input is returned unchanged.
            if (!string.IsNullOrWhiteSpace(phoneNumber) && phoneNumber.Length > 1)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // Only these characters are stripped; spaces and letters other than uppercase
                    // N remain. For example, "(555) 123-4567" becomes "555 1234567" before it is
                    // formatted with the US country code.
                    var charToReplace = new[] { "*", "+", ".", "#", "/", ";", "N", "(", "-", ")", "," };
                    foreach (var x in charToReplace)
                    {
                        if (phoneNumber != null)
                        {
                            phoneNumber = phoneNumber.Replace(x, string.Empty);
                        }
                    }
                    var formattedNumber = PhoneNumberUtils.FormatNumber(phoneNumber, Locale.Us.Country);
                    phoneNumberNotFormatted = formattedNumber;
                }
                else
                {
                    // Before Lollipop the single-argument formatter is used, and the input keeps
                    // all its characters.
                    phoneNumberNotFormatted = PhoneNumberUtils.FormatNumber(phoneNumber);
                }
            }
            return phoneNumberNotFormatted;
        }
    }
}
