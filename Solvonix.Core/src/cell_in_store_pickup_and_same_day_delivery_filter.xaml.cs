/*
 * Code-behind of a XAML-compiled view deriving from BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_in_store_pickup_and_same_day_delivery_filter : BaseContentView
	{
		public cell_in_store_pickup_and_same_day_delivery_filter()
		{
			// Builds the controls declared in the paired XAML.
			InitializeComponent();
		}
	}
}
