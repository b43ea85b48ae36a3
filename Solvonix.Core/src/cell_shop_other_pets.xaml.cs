/*
 * Code-behind for a XAML-defined view; construction only loads its markup.
 */
using Humanizer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core 
{
    public partial class cell_shop_other_pets : BaseContentView
    {
        public cell_shop_other_pets ()
        {
            InitializeComponent ();
        }
    }
}
