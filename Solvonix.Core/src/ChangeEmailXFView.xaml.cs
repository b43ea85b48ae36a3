/*
 * Declares the MvvmCross Forms page for ChangeEmailXFViewModel. The page is shown inside a
 * navigation page, and its XAML layout is compiled ahead of time.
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
	public partial class ChangeEmailXFView : MvxContentPage<ChangeEmailXFViewModel>
	{
		public ChangeEmailXFView()
		{
			InitializeComponent();
		}
	}
}
