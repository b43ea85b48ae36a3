/*
 * Selection list page typed to StaticDataSelectionListViewXFViewModel. Its XAML is compiled, and
 * MvvmCross presents it wrapped in a navigation page.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class StaticDataSelectionListViewXFView : MvxContentPage<StaticDataSelectionListViewXFViewModel>
    {
        public StaticDataSelectionListViewXFView ()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent ();
        }
    }
}
