/*
 * XAML-compiled BaseContentView whose constructor only builds the markup-defined layout through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_product_add_to_cart : BaseContentView
	{
		public cell_product_add_to_cart ()
		{
			InitializeComponent ();
        }
    }
}
