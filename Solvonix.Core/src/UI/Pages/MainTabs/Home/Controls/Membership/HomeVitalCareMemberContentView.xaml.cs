/*
 * Code-behind for a Xamarin.Forms ContentView whose content is defined in its XAML markup; the
 * constructor only loads that markup.
 */
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
	public partial class HomeVitalCareMemberContentView : global::Xamarin.Forms.ContentView
	{
		public HomeVitalCareMemberContentView()
		{
			// Loads the XAML layout, so named elements from the markup stay unset until this call
			// completes.
			InitializeComponent();
		}
	}
}
