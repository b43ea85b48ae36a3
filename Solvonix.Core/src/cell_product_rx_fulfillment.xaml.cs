/*
 * Code-behind for a XAML view that adds no logic to BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core {
	public partial class cell_product_rx_fulfillment: BaseContentView {
		public cell_product_rx_fulfillment () {
			// Loads the layout defined in this view's XAML file.
			InitializeComponent ();
		}
	}
}
