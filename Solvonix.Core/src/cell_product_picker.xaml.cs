/*
 * Content view code-behind whose constructor just builds its layout from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_product_picker : BaseContentView
    {
        public cell_product_picker()
        {
            InitializeComponent();
        }
    }
}
