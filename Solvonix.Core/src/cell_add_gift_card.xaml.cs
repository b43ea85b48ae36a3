/*
 * Code-behind whose constructor only loads the view's XAML-declared layout, adding no logic.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_add_gift_card : BaseContentView
    {
        public cell_add_gift_card() { InitializeComponent(); }
    }
}
