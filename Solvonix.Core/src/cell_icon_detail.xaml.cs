/*
 * Code-behind for a Xamarin.Forms view built from its XAML layout.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_icon_detail : BaseContentView 
    {
        public cell_icon_detail()
        {
            // Creates the child elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
