/*
 * Code-behind for a XAML view that adds no logic to BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core {
	public partial class cell_product_rating: BaseContentView {
		public cell_product_rating () {
			// Builds the elements declared in the paired XAML markup.
			InitializeComponent ();
		}
	}
}
