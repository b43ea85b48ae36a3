/*
 * Gives green text for success and alert red text otherwise.
 */
using System;

using Android.Graphics.Drawables;
using AndroidX.Core.Content;

using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace Solvonix.Droid
{
    public class SuccessToTextColorConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(bool value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            // The colours are resolved against the top activity from MvvmCross's container, so an
            // activity must be on top when this runs.
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            if (value)
            {
				return new Android.Graphics.Color(ContextCompat.GetColor(activity, Resource.Color.green));
            }
            
			return new Android.Graphics.Color(ContextCompat.GetColor(activity, Resource.Color.alert_red));
        }
    }
}
