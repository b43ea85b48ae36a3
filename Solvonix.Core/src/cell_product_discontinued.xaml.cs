/*
 * Compiled-XAML view built on BaseContentView; construction does nothing beyond loading its
 * declared markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_product_discontinued : BaseContentView
	{
		public cell_product_discontinued ()
		{
			InitializeComponent ();
		}
	}
}
