/*
 * Code-behind for a XAML-defined view that only loads its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	public partial class cell_password_confirm : BaseContentView
{
		public cell_password_confirm ()
		{
			// Creates the controls declared in the paired XAML markup.
			InitializeComponent ();
		}
	}
}
