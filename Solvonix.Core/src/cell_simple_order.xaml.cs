/*
 * XAML code-behind for a view deriving from BaseContentView; its constructor loads the markup.
 */
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_simple_order : BaseContentView
    {
        public cell_simple_order()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
