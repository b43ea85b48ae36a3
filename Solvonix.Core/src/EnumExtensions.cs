/*
 * Maps between enum members and their Description attribute text using reflection. When a member
 * has no such attribute, its name is used instead.
 */
using System;
using System.ComponentModel;

namespace Solvonix.Core
{
    public static class EnumExtensions
    {
        public static T GetValueFromDescription<T>(this string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();

            // A member with a Description is matched only on that text, never on its name. If
            // nothing matches, the result is default(T).
            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }

            return default;
        }

        public static string ToEnumDescription<T>(this T source)
        {
            // source.ToString() must name a single defined member. A combined flags value or an
            // undefined number finds no field, and the next line then throws.
            var fieldInfo = source.GetType().GetField(source.ToString());
            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            return attributes != null && attributes.Length > 0 ? attributes[0].Description : source.ToString();
        }
    }
    
}
