/*
 * Code-behind for a XAML view that adds no logic to BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core {
	public partial class cell_product_shipping: BaseContentView {
		public cell_product_shipping () {
			// Creates the child elements declared in the matching XAML.
			InitializeComponent ();
		}
	}
}
