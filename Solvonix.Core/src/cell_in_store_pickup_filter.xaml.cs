/*
 * Code-behind of a XAML-compiled view deriving from BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_in_store_pickup_filter : BaseContentView
	{
		public cell_in_store_pickup_filter()
		{
			// Creates the XAML-declared controls.
			InitializeComponent();
		}
	}
}
