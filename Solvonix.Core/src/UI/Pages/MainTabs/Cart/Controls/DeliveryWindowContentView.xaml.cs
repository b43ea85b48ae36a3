/*
 * Xamarin.Forms content view whose layout is built from its paired XAML in the constructor.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    public partial class DeliveryWindowContentView : ContentView
	{
		public DeliveryWindowContentView()
		{
			InitializeComponent();
		}
	}
}
