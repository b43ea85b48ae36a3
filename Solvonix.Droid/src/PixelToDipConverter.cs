/*
 * Despite its name, treats the value as dp and returns pixels, rounding up: 10 at density 2.75
 * gives 27.5 and then 28.
 */
using System;
using Android.App;
using Android.Util;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class PixelToDipConverter : MvxValueConverter<int, int>
    {
        protected override int Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (int)Math.Ceiling (TypedValue.ApplyDimension (ComplexUnitType.Dip,
            value, Application.Context.Resources.DisplayMetrics));
        }
    }
}
