/*
 * Code-behind for a content view that only loads its XAML-defined layout.
 */
namespace Solvonix.Core
{
	public partial class cell_shipping_address : BaseContentView
    {
        public cell_shipping_address()
        {
            InitializeComponent();
        }

    }
}
