/*
 * Code-behind view whose constructor only builds the layout declared in its XAML markup.
 */
namespace Solvonix.Core
{
    public partial class cell_order_detail_heading : BaseContentView
    {
        public cell_order_detail_heading()
        {
            InitializeComponent();
        }
    }
}
