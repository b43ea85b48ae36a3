using Solvonix.Core.UI.Entities.Models.Home.Cells;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
	public partial class CompleteCareProductItemContentView : ContentView
	{
	}
}
