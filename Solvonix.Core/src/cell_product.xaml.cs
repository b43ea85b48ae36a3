/*
 * Code-behind for a XAML content view whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_product : BaseContentView
    {
        public cell_product()
        {
            // Builds the view's controls from the markup; named elements are unusable before this
            // runs.
            InitializeComponent();
        }
    }
}
