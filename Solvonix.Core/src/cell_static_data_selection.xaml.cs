/*
 * Builds this Xamarin.Forms view's content from its paired XAML markup when constructed.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_static_data_selection : BaseContentView
    {
        public cell_static_data_selection()
        {
            InitializeComponent();
        }
    }
}
