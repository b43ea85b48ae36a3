/*
 * Code-behind for a XAML content view whose constructor loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	public partial class cell_spa_club_punch_header : BaseContentView
    {
        public cell_spa_club_punch_header()
        {
            InitializeComponent();
        }
	}
}
