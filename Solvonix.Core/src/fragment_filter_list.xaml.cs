/*
 * Code-behind for a XAML view based on BaseContentView, whose constructor only builds the layout
 * from its markup.
 */
namespace Solvonix.Core
{
    public partial class fragment_filter_list : BaseContentView
    {
        public fragment_filter_list()
        {
            InitializeComponent();
        }
    }
}
