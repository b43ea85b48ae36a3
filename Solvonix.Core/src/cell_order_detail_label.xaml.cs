/*
 * Builds a Xamarin.Forms view on BaseContentView whose layout is declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_order_detail_label : BaseContentView
    {
        public cell_order_detail_label()
        {
            // Loads the XAML layout; its named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
