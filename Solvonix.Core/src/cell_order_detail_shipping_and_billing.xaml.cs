/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_order_detail_shipping_and_billing : BaseContentView
    {
        public cell_order_detail_shipping_and_billing()
        {
            // Builds the controls declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
