/*
 * Code-behind for a XAML-defined view whose constructor does nothing beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_promo_code : BaseContentView
    {
        public cell_promo_code()
        {
            InitializeComponent();
        }
    }
}
