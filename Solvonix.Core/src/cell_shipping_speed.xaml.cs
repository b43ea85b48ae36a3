/*
 * Code-behind for a BaseContentView whose layout comes from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_shipping_speed : BaseContentView
    {
        public cell_shipping_speed()
        {
            // Builds the view's XAML-defined elements; it must run first.
            InitializeComponent();
        }
    }
}
