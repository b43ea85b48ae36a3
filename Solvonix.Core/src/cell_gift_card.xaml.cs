/*
 * Code-behind for a XAML view on BaseContentView, whose constructor just loads its markup-defined
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_gift_card : BaseContentView
    {
        public cell_gift_card()
        {
            InitializeComponent();
        }
    }
}
