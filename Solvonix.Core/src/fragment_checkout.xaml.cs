/*
 * Code-behind for a BaseContentView whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_checkout : BaseContentView
    {
        public fragment_checkout()
        {
            InitializeComponent();
        }
    }
}
