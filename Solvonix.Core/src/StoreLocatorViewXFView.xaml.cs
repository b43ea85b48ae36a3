/*
 * Code-behind for a compiled XAML page that the MvvmCross presenter places inside a navigation
 * page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.CommunityToolkit.UI.Views;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class StoreLocatorViewXFView
    {
        public StoreLocatorViewXFView()
        {
            // Creates the elements of the XAML that was compiled at build time.
            InitializeComponent();
        }
    }
}
