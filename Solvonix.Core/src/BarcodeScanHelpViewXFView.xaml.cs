/*
 * MvvmCross Xamarin.Forms page for BarcodeScanHelpViewXFViewModel, with compiled XAML and shown
 * inside a navigation page; its constructor just loads the markup.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class BarcodeScanHelpViewXFView : MvxContentPage<BarcodeScanHelpViewXFViewModel>
    {
        public BarcodeScanHelpViewXFView()
        {
            InitializeComponent();
        }
    }
}
