/*
 * Code-behind for a XAML view deriving from BaseContentView; the constructor body only loads the
 * markup layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
 
namespace Solvonix.Core
{
    public partial class cell_my_store_banner : BaseContentView
    {
        public cell_my_store_banner()
        {
            InitializeComponent();
        }
    }
}
