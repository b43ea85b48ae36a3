/*
 * Xamarin.Forms content view whose visual content is built entirely from its XAML markup.
 */
using Xamarin.Forms;


namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class WholeHealthDashboardIntroContentView : ContentView
    {
    public WholeHealthDashboardIntroContentView()
    {
      // Builds the XAML-declared elements.
      InitializeComponent();
    }
  }
}
