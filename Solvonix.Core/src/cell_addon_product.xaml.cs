/*
 * Code-behind for a view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_addon_product : BaseContentView
    {
        public cell_addon_product()
        {
            // Builds the XAML-declared elements; named child fields stay null until this runs.
            InitializeComponent();
        }
    }
}
