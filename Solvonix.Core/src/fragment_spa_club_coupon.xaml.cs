/*
 * XAML view subclassing BaseContentView with no added logic.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class fragment_spa_club_coupon : BaseContentView
    {
        public fragment_spa_club_coupon()
        {
            // Instantiates the child elements declared in XAML.
            InitializeComponent();
        }
    }
}
