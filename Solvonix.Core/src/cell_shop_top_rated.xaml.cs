/*
 * Constructs a view whose content comes entirely from its paired XAML markup.
 */
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public partial class cell_shop_top_rated :BaseContentView
    {
		public cell_shop_top_rated ()
		{
	        InitializeComponent ();
	    }
	}
}
