/*
 * Markup extension that turns a slash-separated path into an image loaded from an assembly's
 * embedded resources. Files ending in .svg become SVG sources and anything else becomes a normal
 * image source.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reflection;
using System.Linq;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core
{
    [ContentProperty("Source")]
    public class ImageFromResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        /// <summary>
        /// Used when no Assembly name is given; this is the assembly that holds
        /// ImageResourceExtension.
        /// </summary>
        static readonly Assembly defaultAssembly = typeof(ImageResourceExtension).GetTypeInfo().Assembly;
        public string Assembly { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Source)) return null;

            // Embedded resource names use dots as separators, so "icons/help.png" becomes
            // "icons.help.png".
            var resource = Source.Replace('/', '.');

            var assembly = defaultAssembly;
            if (!string.IsNullOrEmpty(Assembly))
                assembly = System.Reflection.Assembly.Load(Assembly);

            // The match is on the suffix after a dot, so the namespace prefix can be left out of
            // Source; if several names match, the first one wins.
            var found = assembly.GetManifestResourceNames()
                .FirstOrDefault(x => x.EndsWith("." + resource));
            if (found == null) return null;

            // The extension check ignores case, so ".SVG" also takes the SVG path.
            if (!resource.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
                return ImageSource.FromResource(found, assembly);

            return SvgImageSource.FromResource(found, assembly);
        }
    }
}
