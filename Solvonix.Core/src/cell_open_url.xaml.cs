/*
 * A Xamarin.Forms content view whose only behavior is loading its XAML-declared layout.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
	public partial class cell_open_url : ContentView
	{
		public cell_open_url()
		{
			// Creates the child controls declared in the paired XAML markup.
			InitializeComponent();
		}
	}
}
