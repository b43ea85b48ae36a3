/*
 * Maps a bool to Android input types for a text field: true gives masked password text, and false
 * gives the visible-password variation that shows the characters.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class BoolToShowPasswordConverter : MvxValueConverter<bool, InputTypes>
    {
        protected override InputTypes Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? (InputTypes.TextVariationPassword | InputTypes.ClassText) : InputTypes.TextVariationVisiblePassword;
        }
    }
}
