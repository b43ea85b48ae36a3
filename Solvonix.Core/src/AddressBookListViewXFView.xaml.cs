/*
 * Declares the MvvmCross Forms page for AddressBookListViewXFViewModel. The page is shown inside a
 * navigation page, and its layout is compiled from the matching XAML.
 */
using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[MvxContentPagePresentation(
		  WrapInNavigationPage = true
	)]
	public partial class AddressBookListViewXFView : MvxContentPage<AddressBookListViewXFViewModel>
	{
		public AddressBookListViewXFView()
		{
			InitializeComponent();
		}
	}
}
