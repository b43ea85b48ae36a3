/*
 * Maps true to Invisible and false to Visible; the hidden view keeps its space in the layout.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class InvisibilityConverter : MvxValueConverter<bool, object>
    {
        protected override object Convert(bool value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
