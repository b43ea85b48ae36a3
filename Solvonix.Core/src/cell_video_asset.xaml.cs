/*
 * Code-behind for a compiled XAML view deriving from BaseContentView; construction only loads its
 * markup.
 */
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_video_asset : BaseContentView
	{
		public cell_video_asset ()
		{
			InitializeComponent ();
		}
	}
}
