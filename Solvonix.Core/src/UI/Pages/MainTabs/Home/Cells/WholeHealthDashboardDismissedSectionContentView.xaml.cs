/*
 * Xamarin.Forms content view whose constructor only loads its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WholeHealthDashboardDismissedSectionContentView : ContentView
	{
		public WholeHealthDashboardDismissedSectionContentView()
		{
			// Without this call the controls declared in the XAML are never created.
			InitializeComponent();
		}
	}
}
