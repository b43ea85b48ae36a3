/*
 * Code-behind for an MvvmCross Forms page typed to RxInfoMainViewXFViewModel and shown inside a
 * navigation page.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class RxInfoMainXFView : MvxContentPage<RxInfoMainViewXFViewModel>
    {
        public RxInfoMainXFView()
        {
            // Builds the controls declared in the paired XAML markup.
            this.InitializeComponent();
        }
    }
}
