/*
 * Code-behind for a compiled XAML view based on BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_product_slider : BaseContentView
    {
        public cell_product_slider()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
