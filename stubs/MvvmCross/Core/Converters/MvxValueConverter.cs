// Stand-in for MvvmCross (not served here): value converters, and the Color/Visibility plugin converters.
using System;
using System.Globalization;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }

    /// <summary>Typed converter: a value that is not a TFrom is passed on as default(TFrom).</summary>
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Convert(value is TFrom from ? from : default, targetType, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => ConvertBack(value is TTo to ? to : default, targetType, parameter, culture);

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }

    public abstract class MvxValueConverter<TFrom> : MvxValueConverter<TFrom, object>
    {
    }
}

namespace MvvmCross.Plugin.Color
{
    using MvvmCross.Converters;

    /// <summary>Converts a value to a System.Drawing.Color (the platform part turns it into a native colour).</summary>
    public abstract class MvxColorValueConverter<T> : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Convert(value is T typed ? typed : default, parameter, culture);

        protected abstract System.Drawing.Color Convert(T value, object parameter, CultureInfo culture);
    }
}

namespace MvvmCross.Plugin.Visibility
{
    using MvvmCross.Converters;

    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }

    /// <summary>true (or a non-null, non-zero value) becomes Visible, otherwise Collapsed.</summary>
    public class MvxVisibilityValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => IsVisible(value) ? MvxVisibility.Visible : MvxVisibility.Collapsed;

        protected static bool IsVisible(object value) => value switch
        {
            null => false,
            bool b => b,
            int i => i != 0,
            string s => s.Length > 0,
            _ => true
        };
    }

    public class MvxInvertedVisibilityValueConverter : MvxVisibilityValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => IsVisible(value) ? MvxVisibility.Collapsed : MvxVisibility.Visible;
    }
}
