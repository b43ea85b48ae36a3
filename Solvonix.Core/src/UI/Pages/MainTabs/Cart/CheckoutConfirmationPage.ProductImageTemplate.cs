/*
 * Builds the item template that shows each cart product's picture as a 50 by 50 cached image that
 * can render SVG, bound to the product's image URL.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class CheckoutConfirmationPage : BaseAppPage<CheckoutConfirmationPageViewModel>
    {
        private static DataTemplate CreateProductImageTemplate()
        {
            // The factory runs once per realized item, so each item gets its own image view.
            return new DataTemplate(() =>
            {
                var image = new SvgCachedImage
                {
                    WidthRequest = 50d,
                    HeightRequest = 50d,
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The path resolves against each item's binding context.
                image.SetBinding(CachedImage.SourceProperty, nameof(InCartProduct.ImageUrl));
                // Keeps the image out of the accessibility tree, so screen readers skip it.
                AutomationProperties.SetIsInAccessibleTree(image, false);
                return image;
            });
        }
    }
}
