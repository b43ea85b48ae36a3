/*
 * Code-behind for a compiled XAML view whose layout is defined in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_order_detail_subtotal : BaseContentView
    {
        public cell_order_detail_subtotal()
        {
            // Builds the elements declared in XAML; without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
