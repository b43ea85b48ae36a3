/*
 * Code-behind for a BaseContentView whose constructor only loads its paired XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_cart_item : BaseContentView
    {
        public cell_cart_item() => InitializeComponent();
    }
}
