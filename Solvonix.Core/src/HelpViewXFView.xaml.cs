/*
 * Code-behind for the help page, which is bound to HelpViewXFViewModel and wrapped in a navigation
 * page when shown.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
	public partial class HelpViewXFView : MvxContentPage<HelpViewXFViewModel>
	{
		public HelpViewXFView()
		{
			InitializeComponent();
		}

		void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Clearing the selection right away leaves no row highlighted, so the same row can be
			// tapped again.
			DataGroupCollectionView.SelectedItem = null;
		}
	}
}
