/*
 * Code-behind for an MvvmCross Forms page typed to WalletListViewXFViewModel, shown inside a
 * navigation page, with its XAML compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class WalletListViewXFView : MvxContentPage<WalletListViewXFViewModel>
    {
        public WalletListViewXFView()
        {
            // Loads the paired XAML markup; without this call the page's content stays empty.
            this.InitializeComponent();
        }
    }
}
