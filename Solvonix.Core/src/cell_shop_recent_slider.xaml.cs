/*
 * Code-behind for a view whose whole layout comes from its paired XAML markup, loaded when
 * constructed.
 */
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.DataObjects;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core
{
    public partial class cell_shop_recent_slider :BaseContentView
    {
		public cell_shop_recent_slider ()
		{
	        InitializeComponent ();
	    }
	}
}
