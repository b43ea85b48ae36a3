/*
 * Code-behind for a page bound to MembershipWebViewXFViewModel, shown inside a navigation page,
 * with compiled XAML.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [MvxContentPagePresentation( WrapInNavigationPage = true )]
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class MembershipWebViewXFView : MvxContentPage<MembershipWebViewXFViewModel>
    {
        public MembershipWebViewXFView()
        {
            // Loads the compiled XAML layout.
            InitializeComponent();
        }
    }
}
