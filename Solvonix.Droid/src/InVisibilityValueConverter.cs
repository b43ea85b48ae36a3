/*
 * Maps true to Gone and false to Visible, so a true value hides the view and frees its space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class InVisibilityValueConverter : MvxValueConverter<bool, object>
    {
        protected override object Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
