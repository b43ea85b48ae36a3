/*
 * Builds the per-item view for a data template: a 42×42 SVG-capable cached image bound to the
 * item, wrapped in a margined container that screen readers skip.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class RepeatDeliveryAddOnOptionsPage : BaseAppPage<RepeatDeliveryAddOnOptionsPageViewModel>
    {
        #region "AccessibilityLoadDataTemplate"
        private object LoadDataTemplate()
		{
            var productImage = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 42,
                HeightRequest = 42
            };
            // The "." path binds the item itself, so each item must be a valid image source.
            productImage.SetBinding(CachedImage.SourceProperty, new Binding("."));

            var imageDisplay = new ContentView
			{
                Content = productImage,
                Margin = new Thickness(0, 0, 20, 20),
                AutomationId = "rdProductImageDisplay"
			};
            // Excluding the wrapper keeps assistive technology from announcing the image.
            AutomationProperties.SetIsInAccessibleTree(imageDisplay, false);

            return imageDisplay;
        }
        #endregion
    }
}
