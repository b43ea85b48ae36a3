/*
 * Binds a build-time-compiled XAML layout to a BaseContentView subclass.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_card : BaseContentView
	{
		public cell_card()
		{
			// Creates the elements declared in XAML; they exist only after this call.
			InitializeComponent();
		}
	}
}
