/*
 * Code-behind for a XAML-compiled content view; all layout comes from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DeliveryShippingContentView : ContentView
	{
		public DeliveryShippingContentView()
		{
			// Builds the controls declared in the XAML markup.
			InitializeComponent();
		}
	}
}
