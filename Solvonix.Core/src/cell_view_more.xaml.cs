/*
 * Code-behind for a compiled XAML view deriving from BaseContentView; construction only loads its
 * markup.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_view_more : BaseContentView
	{
		public cell_view_more ()
		{
			InitializeComponent ();
		}
	}
}
