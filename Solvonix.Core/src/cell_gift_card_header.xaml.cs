/*
 * XAML view code-behind extending BaseContentView; the constructor builds the layout declared in
 * its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_gift_card_header : BaseContentView
    {
        public cell_gift_card_header()
        {
            InitializeComponent();
        }
    }
}
