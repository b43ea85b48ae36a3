using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    /// <summary>
    /// Xaml view for vet clinic list
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class VetListXFView : MvxContentPage<VetListViewXFViewModel>
	{
        /// <summary>
        /// Constructs the vet clinic list
        /// </summary>
		public VetListXFView ()
		{
			// Loads the compiled XAML, which binds the page title to ViewTitle and passes the
			// list's SelectedItem to ItemSelectedCommand on each selection change.
			InitializeComponent ();
		}
	}
}
