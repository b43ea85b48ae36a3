/*
 * BaseContentView code-behind; construction does nothing beyond loading the XAML-defined layout.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_check : BaseContentView
    {
        public cell_check() => InitializeComponent();
    }
}
