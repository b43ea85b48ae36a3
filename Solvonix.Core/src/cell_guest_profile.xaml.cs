/*
 * Code-behind for a compiled XAML view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_guest_profile : BaseContentView
	{
		public cell_guest_profile()
		{
			// Builds the children declared in the XAML; without it the view stays empty.
			InitializeComponent();
		}
	}
}
