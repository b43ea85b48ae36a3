/*
 * Builds the view for one prescription image. It is an SVG-capable cached image bound to its item
 * and wrapped in a container that carries an automation id and is hidden from accessibility.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlFilePath("UI/Pages/MainTabs/Home/Cells/WholeHealthDashboardMainContentView.xaml")]
    public partial class WholeHealthDashboardMainContentView : ContentView
    {
        private sealed class PrescriptionImageTemplate
        {
            /// <summary>
            /// Builds a fresh view tree on every call, so no instances are shared between calls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var image = new SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 42d,
                    HeightRequest = 48d
                };
                // The "." path binds to the whole binding context, so each item must itself be a
                // usable image source.
                image.SetBinding(CachedImage.SourceProperty, new Binding("."));

                var container = new ContentView
                {
                    AutomationId = "dashboardPrescriptionImageDisplay",
                    Content = image
                };
                // Keeps the container out of the accessibility tree, so screen readers skip it.
                AutomationProperties.SetIsInAccessibleTree(container, false);

                return container;
            }
        }
    }
}
