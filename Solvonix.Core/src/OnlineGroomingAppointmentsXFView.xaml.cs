/*
 * Code-behind for an MvvmCross Forms page typed to OnlineGroomingAppointmentsXFViewModel, loading
 * compiled XAML and shown inside a navigation page; back-button handling stays the default.
 */
using System.Net.Http;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[MvxContentPagePresentation(WrapInNavigationPage = true)]
	public partial class OnlineGroomingAppointmentsXFView : MvxContentPage<OnlineGroomingAppointmentsXFViewModel>
	{
		public OnlineGroomingAppointmentsXFView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the base result unchanged, so back presses behave as on any other
		/// MvxContentPage.
		/// </summary>
		protected override bool OnBackButtonPressed() {
			return base.OnBackButtonPressed();
		}
	}

}
