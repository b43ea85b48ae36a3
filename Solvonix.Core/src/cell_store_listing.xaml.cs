/*
 * Code-behind whose constructor only builds the view declared in its paired XAML.
 */
using Solvonix.Core;
using Xamarin.Forms.Maps;

namespace Solvonix.Core
{
    public partial class cell_store_listing : BaseContentView
    {
        public cell_store_listing()
        {
            InitializeComponent();
        }
    }
}
