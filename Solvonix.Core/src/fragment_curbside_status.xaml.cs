/*
 * Xamarin.Forms view derived from BaseContentView whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_curbside_status : BaseContentView
    {
        public fragment_curbside_status()
        {
            InitializeComponent();
        }
    }
}
