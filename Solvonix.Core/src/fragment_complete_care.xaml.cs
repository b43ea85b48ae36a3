/*
 * Code-behind for a BaseContentView; the constructor builds the view from its build-time compiled
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_complete_care : BaseContentView
    {
        public fragment_complete_care()
        {
            InitializeComponent();
        }
    }
}
