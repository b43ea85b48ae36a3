/*
 * Code-behind for a XAML view on BaseContentView, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_product_store_locator : BaseContentView
    {
        public cell_product_store_locator()
        {
            // Creates the markup's elements, so this must precede any code that uses them.
            InitializeComponent();
        }
    }
}
