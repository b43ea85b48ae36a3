/*
 * Looks up a named Xamarin.Forms application resource, and turns an .svg path into an SVG image
 * source from this assembly's embedded resources, returning default or null when nothing matches.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Reflection;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core.UI.Resources.Utils
{
    public static class ResourceExtensions
    {
        public static T GetResource<T>(this Application application, string name)
        {
            if (application.Resources.ContainsKey(name))
                return (T)application.Resources[name];

            // Runs only when the top-level dictionary lacks the key, so top-level entries shadow
            // merged ones; the earliest merged match wins.
            foreach (var d in application.Resources.MergedDictionaries)
            {
                if (d.ContainsKey(name))
                    return (T)d[name];
            }

            return default;
        }

        public static SvgImageSource ToSVGImageSource(this string value)
        {
            if (string.IsNullOrEmpty(value) || !value.Contains(".svg"))
                return null;

            var assembly = typeof(ResourceExtensions).GetTypeInfo().Assembly;

            var name = value.Replace('/', '.');
            // For example, "Images/icon.svg" becomes "Images.icon.svg" and matches a manifest name
            // ending ".Images.icon.svg"; the first such name is used.
            var streamAssemblyName = assembly?.GetManifestResourceNames()?.FirstOrDefault(x => x.EndsWith("." + name));

            return streamAssemblyName == null ? null : SvgImageSource.FromResource(streamAssemblyName, assembly);
        }
    }
}
