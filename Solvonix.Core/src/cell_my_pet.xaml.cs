/*
 * Code-behind for a XAML view; the constructor body only loads the markup layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_my_pet : BaseContentView
    {
        public cell_my_pet()
        {
            InitializeComponent();
        }
    }
}
