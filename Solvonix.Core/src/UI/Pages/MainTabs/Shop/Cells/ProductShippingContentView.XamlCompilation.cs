using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductShippingContentView : ContentView
	{
	}
}
