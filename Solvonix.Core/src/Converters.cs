using System;
using System.Globalization;
using Xamarin.Forms;

namespace Solvonix.Core
{
/// <summary>
/// Convert and ConvertBack throw for null or any value that is not a bool.
/// </summary>
public class InverseBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }
}

public class ProgressGenerator : IValueConverter
{

    /// <summary>
    /// Function to convert the value into a different type. Used to calculate progress of the progress bar
    /// </summary>
    /// <param name="value">The percentage value for the progress bar</param>
    /// <param name="targetType"></param>
    /// <param name="parameter">Fixed value to be substracted from the percentage</param>
    /// <param name="culture"></param>
    /// <returns>The actual size of the progress bar calculated as a percentage of the screen size</returns>

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var percentageWidth = 0;
        var fixedSize = 0;

        if (value != null)
        {
            var valueString = value.ToString();
            var parameterString = parameter?.ToString();

            // The result stays 0 when the value is null, not an integer, or the screen width is
            // not yet set.
            if (FormsApp.ScreenWidth > 0 && Int32.TryParse(valueString, out percentageWidth))
            {

                // Example: width 400, value 50 and parameter 10 give 400*50/100-10 = 190. Integer
                // division truncates, so 400*33/100 = 132.
                var percentage = Int32.Parse(valueString);

                if (Int32.TryParse(parameterString, out percentageWidth))
                {
                    fixedSize = Int32.Parse(parameterString);

                    //This condition is used to reforce the value to be equal to 25(which is the range for the increment bar) when the percentage goes above 90%
                    if ((percentage > 90) && fixedSize <= 0)
                    {
                        // Example: width 400, value 95 and parameter 0 give 380-25 = 355. A
                        // missing or non-numeric parameter keeps fixedSize at 0.
                        fixedSize = 25;
                    }
                }

                //Calculation for the progress bar (Screen width * Percentage / 100% = New Width of the progress bar, minus the fixed size)
                percentageWidth = (FormsApp.ScreenWidth * percentage / 100) - (fixedSize);

            }
        }

        return percentageWidth;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }

    /// <summary>
    /// A non-numeric string throws FormatException. Any type other than double, int or string gives
    /// 1.
    /// </summary>
    private double GetParameter(object parameter)
    {
        if (parameter is double)
            return (double)parameter;

        if (parameter is int)
            return (int)parameter;

        if (parameter is string)
            return System.Convert.ToDouble((string)parameter);

        return 1d;
    }
}

public class SelectedToTextColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Throws for null or non-bool input. True gives white and false gives black.
        if ((bool)value)
            return Color.White;
        else return Color.Black;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }
}


public class SuccessToTextColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var successHex = "#007500";
        var defaultHex = "#001952";
        Color result = Color.FromHex(defaultHex);

        // Null or any non-bool value keeps the default colour.
        if (value is bool)
        {
            var boolValue = (bool)value;

            if (boolValue)
            {
                result = Color.FromHex(successHex);
            }
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}

public class BoolToCheckBoxUIImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Embedded resource path. Anything other than true shows the empty check box.
        var result = "resource://Solvonix.Core.Resources.Drawable.ic_checkbox_empty.svg";

        if (value is bool)
        {
            var boolValue = (bool)value;

            if (boolValue)
            {
                result = "resource://Solvonix.Core.Resources.Drawable.ic_checkbox_filled.svg";
            }
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }
}

public class EmptyStringToBoolConverter : IValueConverter
{
    /// <summary>
    /// Null formats as an empty string and gives false. Any value whose text is not empty gives
    /// true.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty($"{value}");

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
}
}
