/*
 * Code-behind for a BaseContentView whose layout lives in XAML.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class fragment_shop : BaseContentView
    {
        public fragment_shop()
        {
            // Builds the markup's controls before anything uses them.
            InitializeComponent();           
        }
    }
}
