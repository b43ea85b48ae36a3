/*
 * Code-behind that only builds this content view's layout from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_product_quantity : BaseContentView
    {
        public cell_product_quantity()
        {
            InitializeComponent();
        }
    }
}
