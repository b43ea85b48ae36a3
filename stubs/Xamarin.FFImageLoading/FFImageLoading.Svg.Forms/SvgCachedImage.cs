// Stand-in for Xamarin.FFImageLoading.Svg.Forms (not served): the SVG image view and its image source; nothing is rendered here.
using System.Reflection;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }

    public class SvgImageSource : ImageSource
    {
        public SvgImageSource(ImageSource source, int vectorWidth, int vectorHeight)
        {
            ImageSource = source;
            VectorWidth = vectorWidth;
            VectorHeight = vectorHeight;
        }

        public ImageSource ImageSource { get; }
        public int VectorWidth { get; }
        public int VectorHeight { get; }

        public static SvgImageSource FromResource(string resource, Assembly sourceAssembly = null, int width = 0, int height = 0) =>
            new SvgImageSource(ImageSource.FromResource(resource, sourceAssembly), width, height);
    }
}
