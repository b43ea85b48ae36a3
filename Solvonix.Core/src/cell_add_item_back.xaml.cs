/*
 * Code-behind with no logic beyond loading the paired XAML layout when constructed.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_add_item_back : BaseContentView
    {
        public cell_add_item_back() { InitializeComponent(); }
    }
}
