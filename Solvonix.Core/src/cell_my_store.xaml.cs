/*
 * Partial class for a XAML view; its constructor just builds the layout declared in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_my_store : BaseContentView
    {
        public cell_my_store()
        {
            InitializeComponent();
        }
    }
}
