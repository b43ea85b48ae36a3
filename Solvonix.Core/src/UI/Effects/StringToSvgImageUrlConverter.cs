using System;
using System.Globalization;
using Solvonix.Core.UI.Resources.Utils;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Effects
{
    /// <summary>
    /// Turns an image name such as "XIcon" into the embedded SVG "XIcon.svg"; no name, or no such
    /// image, gives null.
    /// </summary>
    public class StringToSvgImageUrlConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string name && name.Length > 0
                ? (name.EndsWith(".svg") ? name : name + ".svg").ToSVGImageSource()
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
