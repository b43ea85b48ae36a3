/*
 * Looks up a drawable's resource id by its field name through reflection; a name with no matching
 * field throws.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Solvonix.Droid
{
    public class StringToResourceConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {                       
            return (int)typeof(Resource.Drawable).GetField(value).GetValue(null);
        }
    }
}
