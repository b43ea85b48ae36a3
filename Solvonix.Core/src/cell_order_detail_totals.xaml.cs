/*
 * Code-behind for a XAML-defined content view whose constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using FFImageLoading.Forms;

namespace Solvonix.Core
{
	public partial class cell_order_detail_totals : BaseContentView
	{
		public cell_order_detail_totals()
		{
            // Builds the child elements declared in the paired XAML.
            InitializeComponent();
		}
	}
}
