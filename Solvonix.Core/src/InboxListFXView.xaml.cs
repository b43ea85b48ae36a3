/*
 * Code-behind for an MvvmCross Forms page bound to InboxXFViewModel, presented inside a navigation
 * page, with its XAML compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxXFView : MvxContentPage<InboxXFViewModel>
    {

        public InboxXFView()
        {
            // Builds the page from its XAML; named elements declared there are only usable after
            // this call.
            InitializeComponent();
        }
    }
}
