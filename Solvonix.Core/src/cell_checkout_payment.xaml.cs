/*
 * Code-behind for a BaseContentView; its constructor builds the view from XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_checkout_payment : BaseContentView
    {
        public cell_checkout_payment() => InitializeComponent();
    }
}
