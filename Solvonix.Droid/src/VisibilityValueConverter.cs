/*
 * Maps true to Visible and false to Gone, so a false value hides the view and removes its space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class VisibilityValueConverter : MvxValueConverter<bool, object>
    {
        protected override object Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
