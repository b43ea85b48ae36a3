/*
 * Content view that only builds its XAML-declared layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	public partial class fragment_repeat_delivery : BaseContentView
	{
		public fragment_repeat_delivery()
		{
			InitializeComponent();
		}
	}
}
