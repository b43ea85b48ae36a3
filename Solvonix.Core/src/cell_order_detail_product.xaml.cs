/*
 * Code-behind whose constructor builds the view declared in its XAML markup.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_order_detail_product : BaseContentView
    {
        public cell_order_detail_product()
        {
            InitializeComponent();
        }
    }
}
