/*
 * Code-behind for a BaseContentView subclass whose XAML is compiled at build time, not parsed at
 * runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_checkout_confirmation : BaseContentView
    {
        public fragment_checkout_confirmation()
        {
            InitializeComponent();
        }
    }
}
