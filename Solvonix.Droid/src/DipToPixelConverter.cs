/*
 * Converts density-independent pixels to pixels by the screen density, truncating: 10 at density
 * 2.75 gives 27.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
  public class DipToPixelConverter : MvxValueConverter<int, int>
  {
    protected override int Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return (int)(value * Application.Context.Resources.DisplayMetrics.Density);
    }
  }
}
