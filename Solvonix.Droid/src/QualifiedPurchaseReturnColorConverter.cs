/*
 * Returns light aqua when the bound flag is true and gray otherwise. Both colour resources are
 * resolved against Xamarin.Essentials' current activity, which must exist when the binding runs.
 */
using System;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using Xamarin.Essentials;

namespace Solvonix.Droid
{
    public class QualifiedPurchaseReturnColorConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(bool value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            var activity = Platform.CurrentActivity;

            if (value)
            {
                return new Android.Graphics.Color(ContextCompat.GetColor(activity, Resource.Color.light_aqua));
            }

            return new Android.Graphics.Color(ContextCompat.GetColor(activity, Resource.Color.gray35));
        }
    }
}
