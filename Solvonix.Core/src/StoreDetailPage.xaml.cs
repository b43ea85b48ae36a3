/*
 * Code-behind that only loads its compiled XAML; MvvmCross shows the page wrapped in a navigation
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
    public partial class StoreDetailViewXFView
    {
        public StoreDetailViewXFView()
        {
            // Must run before any element named in the XAML is used.
            InitializeComponent();
        }
    }
}
