/*
 * Chooses a row's text color from its selected state: white for a selected pet and the primary
 * text color otherwise. Both colors are resolved against the current activity.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using Xamarin.Essentials;

namespace Solvonix.Droid
{
    public class PetSelectedToTextColorConverter : MvxValueConverter<System.Boolean, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(bool value, System.Type targetType, object parameter, CultureInfo culture)
        {
            var currentContext = Platform.CurrentActivity;
            if (value)
            {
                return new Android.Graphics.Color(ContextCompat.GetColor(currentContext, Resource.Color.white));
            }

            return new Android.Graphics.Color(ContextCompat.GetColor(currentContext, Resource.Color.primary_text));
        }
    }
}
