/*
 * Builds the view's layout declared in its XAML by calling InitializeComponent when constructed.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_email : BaseContentView
    {
        public cell_email()
        {
            InitializeComponent();
        }
    }
}
