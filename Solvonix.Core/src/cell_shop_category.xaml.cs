/*
 * Code-behind for a BaseContentView whose layout is defined in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_shop_category : BaseContentView
    {
        public cell_shop_category()
        {
            // Creates the markup's elements; named elements stay null until then.
            InitializeComponent();
        }
    }
}
