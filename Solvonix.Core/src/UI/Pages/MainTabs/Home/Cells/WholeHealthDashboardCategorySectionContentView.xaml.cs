/*
 * Code-behind for a XAML-defined view; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthDashboardCategorySectionContentView
    {
		public WholeHealthDashboardCategorySectionContentView()
		{
			// Builds the controls declared in the paired XAML; call it before touching them.
			InitializeComponent();
		}
    }
}
