/*
 * Value converters that turn view-model booleans, a cell-status enum and typed text into
 * Android-facing values: drawable resource ids, colors, drawables, live-region constants and
 * formatted strings. None of them keeps state. The color and drawable converters look up their
 * resources while Convert runs, through the application context, MainApplication.AppContext or the
 * current activity, so results follow that context's configuration.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using Xamarin.Essentials;
using System.Linq;
using Solvonix.Core;
using MvvmCross.Plugin.Color;
using System.Drawing;

namespace Solvonix.Droid
{
    public class AnnounceForAccessibilityConverter : MvxValueConverter<bool, int>
    {
        /// <summary>
        /// These values match Android's View accessibility live-region constants, so the result can
        /// feed a live-region attribute binding.
        /// </summary>
        public const int ACCESSIBILITY_LIVE_REGION_NONE = 0;
        public const int ACCESSIBILITY_LIVE_REGION_POLITE = 1;
        public const int ACCESSIBILITY_LIVE_REGION_ASSERTIVE = 2;

        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == false)
                return ACCESSIBILITY_LIVE_REGION_NONE;

            // Any true value maps to assertive, which asks accessibility services to announce
            // changes at once, interrupting speech already in progress.
            return ACCESSIBILITY_LIVE_REGION_ASSERTIVE;
        }
    }

    /// <summary>
    /// Returns a resource id rather than a drawable: true gives the gray up arrow and false the
    /// gray down arrow.
    /// </summary>
    public class BoolToDisclosureImageConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int backArrowDrawable = Resource.Drawable.icon_down_arrow_gray;
            if (value)
            {
                backArrowDrawable = Resource.Drawable.icon_up_arrow_gray;
            }

            return backArrowDrawable;
        }
    }

    /// <summary>
    /// Produces the same mapping as BoolToGrayDisclosureImageConverter: false is the right chevron
    /// and true the up chevron.
    /// </summary>
    public class BoolToExpandArrow : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value)
            {
                return Resource.Drawable.icon_new_chevron_right;
            }
            else
            {
                return Resource.Drawable.icon_new_chevron_up;
            }
        }
    }

    public class BoolToFwdArrowImage : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int backArrowDrawable = Resource.Drawable.fwd_arrow_inactive;
            if (value)
            {
                backArrowDrawable = Resource.Drawable.fwd_arrow_active;
            }

            return backArrowDrawable;
        }
    }

    public class BoolToGrayDisclosureImageConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int backArrowDrawable = Resource.Drawable.icon_new_chevron_right;
            if (value)
            {
                backArrowDrawable = Resource.Drawable.icon_new_chevron_up;
            }

            return backArrowDrawable;
        }
    }

    public class BoolToPetSelectorCellBackgroundColor : MvxColorValueConverter<bool>
    {
        protected override System.Drawing.Color Convert(bool value, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == false)
            {
                // The three-argument FromArgb sets alpha to 255, so false gives opaque white
                // without any resource lookup.
                return System.Drawing.Color.FromArgb(255, 255, 255);
            }

            // The orange is read from resources on every true conversion, through the application
            // context rather than an activity theme.
            var solvonixOrange = new Android.Graphics.Color(ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.solvonix_orange));

            // ToArgb packs the Android color into one int, and FromArgb(int) unpacks it with its
            // alpha intact.
            return System.Drawing.Color.FromArgb(solvonixOrange.ToArgb());
        }
    }

    public class BoolToPetSelectorTextColorConverter : MvxColorValueConverter<bool>
    {
        protected override System.Drawing.Color Convert(bool value, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both colors are looked up on every call, before the branch picks one of them.
            var orange = new Android.Graphics.Color(ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.dark_orange));
            var black = new Android.Graphics.Color(ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.solvonix_black));

            if(value == false)
            {
                return System.Drawing.Color.FromArgb(black.ToArgb());
            }

            return System.Drawing.Color.FromArgb(orange.ToArgb());
        }
    }

    public class BoolToRadioButtonImageConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var backArrowDrawable = Resource.Drawable.unselectedcircle;
            if (value)
            {
                backArrowDrawable = Resource.Drawable.selectedcircle;
            }

            return backArrowDrawable;
        }
    }

    public class BoolToRewardOfferCellBackgroundColor : MvxValueConverter<bool, Drawable>
    {
        protected override Android.Graphics.Drawables.Drawable Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs Xamarin.Essentials to be tracking a current activity, whose resources and
            // theme resolve both drawables. True returns the claimed background.
            var activity = Xamarin.Essentials.Platform.CurrentActivity;

            Drawable unknownStatusDrawable = activity.Resources.GetDrawable(Resource.Drawable.offer_cell_claimed_background, activity.Theme);
            Drawable notUsedDrawable = activity.Resources.GetDrawable(Resource.Drawable.offer_cell_not_claimed_background, activity.Theme);

            if (value == true)
                return unknownStatusDrawable;

            return notUsedDrawable;
        }
    }

    public class CompleteCareButtonTextColorConverter : MvxValueConverter<bool, global::Android.Graphics.Color>
    {
        protected override global::Android.Graphics.Color Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Colors come from MainApplication.AppContext on each call: false gives dark orange
            // and true gives white.
            if (value == false)
                return new Android.Graphics.Color(ContextCompat.GetColor(MainApplication.AppContext, Resource.Color.dark_orange));

            return new Android.Graphics.Color(ContextCompat.GetColor(MainApplication.AppContext, Resource.Color.solvonix_white));
        }
    }

    public class CompleteCareButtonBackgroundConverter : MvxValueConverter<bool, Android.Graphics.Drawables.Drawable>
    {
        protected override Android.Graphics.Drawables.Drawable Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // False gives the green enroll background and true the daisy one, each loaded fresh
            // from MainApplication.AppContext.
            if (value == false)
                return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.enroll_btn_active_green);

            return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.enroll_btn_active_daisy);
        }
    }

    public class CompleteCareSubcategoryBackgroundConverter : MvxValueConverter<SubCategoryCellStatus, Android.Graphics.Drawables.Drawable>
    {
        protected override Android.Graphics.Drawables.Drawable Convert(SubCategoryCellStatus value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any status not listed falls through to the gray background, as Inactive does.
            switch (value) {
                case SubCategoryCellStatus.Active:
                    return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.subcategory_background_green);
                case SubCategoryCellStatus.Alert:
                    return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.subcategory_background_daisy);
                case SubCategoryCellStatus.Inactive:
                    return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.subcategory_background_gray);
            }
            return ContextCompat.GetDrawable(MainApplication.AppContext, Resource.Drawable.subcategory_background_gray);
        }
    }

    public class ExpirationDateEntryConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or empty input returns null, but input with no digits, such as "ab", returns an
            // empty string.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Keeps only the digits, then inserts one slash after the first two. For example,
            // "1225" and "12/25" both give "12/25", "123" gives "12/3", "12" stays "12", and
            // "123456" gives "12/3456".
            var numbers = new string(value.Where(x => char.IsDigit(x)).ToArray());

            if (numbers.Length > 2)
            {
                numbers = numbers.Insert(2, "/");
            }

            return numbers;
        }

        /// <summary>
        /// Passes the view's text back unchanged, so the view model receives the slash and any
        /// non-digit characters the user typed.
        /// </summary>
        protected override string ConvertBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
    }
}
