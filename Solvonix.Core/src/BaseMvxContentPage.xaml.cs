/*
 * Code-behind for a Xamarin.Forms page bound to BaseMvxContentPageXFViewModel, which MvvmCross
 * presents wrapped in a navigation page.
 */
using MvvmCross.Commands;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class BaseMvxContentPage : MvxContentPage<BaseMvxContentPageXFViewModel>
    {
        public BaseMvxContentPage()
        {
            // Loads the compiled XAML, so elements declared there exist only after this call.
            InitializeComponent();
        }
    }
}
