/*
 * Defines a Xamarin.Forms page that MvvmCross binds to RepeatDeliveryViewXFViewModel, presented
 * inside a navigation page, with its XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Solvonix.Core
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RepeatDeliveryViewXFView : MvxContentPage<RepeatDeliveryViewXFViewModel>
    {
        public RepeatDeliveryViewXFView()
        {
            // Builds the page from its compiled XAML, so elements named in the markup are
            // unavailable until this call returns.
            InitializeComponent();
        }
    }
}
