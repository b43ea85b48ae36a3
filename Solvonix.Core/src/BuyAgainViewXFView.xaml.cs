/*
 * Code-behind for a XAML page that MvvmCross shows wrapped in a navigation page, with its markup
 * compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace Solvonix.Core
{
    // Register with the attribute to allow for navigation.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class BuyAgainViewXFView
    {
        // Constructor.
        public BuyAgainViewXFView()
        {
            // Builds the page from its XAML, so named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
