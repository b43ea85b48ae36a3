/*
 * Code-behind for a XAML content view; its constructor only loads the layout defined in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_product_out_of_stock : BaseContentView
    {
        public cell_product_out_of_stock()
        {
            InitializeComponent();
        }
    }
}
