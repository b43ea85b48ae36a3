/*
 * Loads this view's layout from XAML compiled at build time, with no further logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_search : BaseContentView
    {
        public fragment_search()
        {
            InitializeComponent();
        }
    }
}
