/*
 * Code-behind for a view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_change_email : BaseContentView
    {
        public fragment_change_email()
        {
            // Builds the XAML-defined layout; named elements from the XAML are null until this
            // runs.
            InitializeComponent();
        }
    }
}
