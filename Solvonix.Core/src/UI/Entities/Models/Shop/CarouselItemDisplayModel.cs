/*
 * Holds one carousel image's URL, alt text, an untyped extra parameter and its scaling mode, which
 * starts as Aspect.Fill until a caller changes it.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    public class CarouselItemDisplayModel
    {
        public CarouselItemDisplayModel()
        {
            AspectType = Aspect.Fill;
        }

        public string ImageUrl { get; set; }

        public string ImageAltText { get; set; }

        public object AdditionalParameter { get; set; }

        public Aspect AspectType { get; set; }
    }
}
