/*
 * Compares two objects property by property, deep-copies an object through a Newtonsoft.Json round
 * trip, and strips a given substring from type names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Solvonix.Core
{
    public static class ObjectExtensions
    {
        public static bool PublicInstancePropertiesEqual<T>(this T self, T to, params string[] ignore)
        {
            // Properties come from the compile-time type T, not the runtime type, and names in
            // ignore are skipped. A pair differs when the values are neither the same reference
            // nor Equals, so a null value against a non-null one counts as different.
            if (self != null && to != null)
            {
                Type type = typeof(T);
                var ignoreList = new List<string>(ignore);
                return !(from pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         where !ignoreList.Contains(pi.Name)
                         select new { pi, selfValue = type.GetProperty(pi.Name).GetValue(self, null), toValue = type.GetProperty(pi.Name).GetValue(to, null) }
                            into a
                         where a.selfValue != a.toValue && (a.selfValue == null || !a.selfValue.Equals(a.toValue))
                         select a.selfValue).Any();
            }
            // If either argument is null the result is false, even when both are null.
            return false;
        }

        public static T Clone<T>(this T obj)
        {
            // Only what the JSON serializer writes and reads back survives the copy.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }
        
        public static IEnumerable<string> GetEnvironmentName(this IEnumerable<Type> types, string toReplace)
        {
            return types.Select(t => t.Name.Replace(toReplace, string.Empty));
        }
        
    }
}
