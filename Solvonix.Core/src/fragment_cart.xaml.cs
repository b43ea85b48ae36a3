
/*
 * Partial view class whose constructor only loads its companion XAML layout.
 */
namespace Solvonix.Core
{
    public partial class fragment_cart : BaseContentView
    {
        public fragment_cart()
        {
            InitializeComponent();
        }
    }
}
