/*
 * Code-behind for a XAML view deriving from BaseContentView; construction only loads its
 * markup-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_food_club_summary : BaseContentView
    {
        public cell_food_club_summary()
        {
            InitializeComponent();
        }
    }
}
