/*
 * Maps true to Visible and false to Invisible, so a hidden view still keeps its place in the
 * layout.
 */
using System.Globalization;
using System;
using Android.Views;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class InvertedInvisibilityConverter : MvxValueConverter<bool, object>
    {
        protected override object Convert(bool value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
