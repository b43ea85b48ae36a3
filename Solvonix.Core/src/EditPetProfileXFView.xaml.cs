/*
 * Xamarin.Forms page typed to EditPetProfileXFViewModel. Its XAML is compiled, and MvvmCross shows
 * it wrapped in a navigation page.
 */
using Color = Xamarin.Forms.Color;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class EditPetProfileXFView : MvxContentPage<EditPetProfileXFViewModel>
    {
        public EditPetProfileXFView ()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent ();
        }
    }
}
