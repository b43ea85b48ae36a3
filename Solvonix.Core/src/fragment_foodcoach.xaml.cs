/*
 * Code-behind for a XAML view based on BaseContentView, with no behaviour beyond loading the
 * paired XAML.
 */
namespace Solvonix.Core
{
    public partial class fragment_foodcoach : BaseContentView
    {
        public fragment_foodcoach()
        {
            InitializeComponent();
        }
    }
}
