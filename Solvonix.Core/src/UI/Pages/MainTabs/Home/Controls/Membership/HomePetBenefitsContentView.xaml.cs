/*
 * Code-behind for a Xamarin.Forms view whose content comes entirely from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePetBenefitsContentView : ContentView
	{
		public HomePetBenefitsContentView ()
		{
			// Builds the XAML-declared children; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
