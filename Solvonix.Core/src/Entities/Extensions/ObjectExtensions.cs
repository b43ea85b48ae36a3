using System;

namespace Solvonix.Core.Entities.Extensions
{
    public static class ObjectExtensions
    {
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool IsAssigned(this object value)
        {
            return value != null;
        }

        /// <summary>
        /// Runs the action only when the value is a T.
        /// </summary>
        public static void If<T>(this object value, Action<T> action)
        {
            if (value is T typedValue)
                action(typedValue);
        }
    }
}
