/*
 * Constructing this view only runs InitializeComponent, which builds its XAML-defined content.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_asset : BaseContentView
    {
        public cell_asset() { InitializeComponent(); }
    }
}
