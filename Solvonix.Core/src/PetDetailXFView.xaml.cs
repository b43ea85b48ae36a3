/*
 * Pet detail page typed to PetDetailXFViewModel, with compiled XAML, which MvvmCross shows inside
 * a navigation page.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class PetDetailXFView : MvxContentPage<PetDetailXFViewModel>
    {
        public PetDetailXFView ()
		{
			// Creates the controls defined in this page's XAML.
			InitializeComponent ();
		}
    }
}
