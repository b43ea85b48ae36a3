/*
 * Picks a button background for a bool binding: the yellow drawable when true, the green one
 * otherwise.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using MvvmCross.Converters;
using Xamarin.Essentials;

// Full property name and value for a XAML MvxBind Tag
// BackgroundResource='{Binding IncreasedFontSize, Converter=LayoutStateYellowButtonBackground}'

namespace Solvonix.Droid
{
    public class LayoutStateYellowButtonBackgroundConverter : MvxValueConverter<bool, Drawable>
    {
        public LayoutStateYellowButtonBackgroundConverter()
        { }

        protected override Drawable Convert(bool value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Drawables are loaded through the activity that Xamarin.Essentials reports as
            // current, so one must be current when the binding runs.
            var activity = Platform.CurrentActivity;

            if (value)
            {
                return activity.GetDrawable(Resource.Drawable.btn_yellow);
            }

            return activity.GetDrawable(Resource.Drawable.btn_green_bg);
        }
    }
}
