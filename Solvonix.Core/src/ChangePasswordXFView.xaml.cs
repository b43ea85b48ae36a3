/*
 * Code-behind for the change-password page. MvvmCross shows it inside a navigation page and binds
 * it to ChangePasswordXFViewModel. Its XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Solvonix.Core;

namespace Solvonix.Core
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordXFView : MvxContentPage<ChangePasswordXFViewModel>
    {
        public ChangePasswordXFView()
        {
            // Builds the page from the compiled XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
