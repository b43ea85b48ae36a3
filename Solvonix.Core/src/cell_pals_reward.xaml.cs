/*
 * A Xamarin.Forms view whose content is built from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	public partial class cell_pals_reward : BaseContentView
	{
		public cell_pals_reward ()
		{
			// Builds the XAML-declared children; without this call the view stays empty.
			InitializeComponent ();
		}
	}
}
