/*
 * Code-behind for a view whose layout comes entirely from XAML markup.
 */
namespace Solvonix.Core
{
    public partial class cell_store_hours : BaseContentView
    {
        public cell_store_hours()
        {
            InitializeComponent();
        }
    }
}
