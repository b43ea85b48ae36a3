/*
 * An SVG-capable cached image view that adds nothing to its base.
 */
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core
{
    public class BindableImageView : SvgCachedImage
    {
        public BindableImageView()
        {
        }
    }
}
