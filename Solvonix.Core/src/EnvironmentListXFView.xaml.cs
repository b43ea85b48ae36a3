/*
 * Code-behind for an MvvmCross Forms page typed to EnvironmentListViewXFViewModel, with its XAML
 * compiled at build time and the page wrapped in a navigation page when presented.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class EnvironmentListXFView : MvxContentPage<EnvironmentListViewXFViewModel>
    {
        public EnvironmentListXFView()
        {
            // Builds the controls declared in the paired XAML, so it must run before any named
            // element is touched.
            InitializeComponent();
        }
    }
}
