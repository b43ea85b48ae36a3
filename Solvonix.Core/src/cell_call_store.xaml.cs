/*
 * Code-behind for a content view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_call_store : BaseContentView
    {
        public cell_call_store()
        {
            // Builds the views declared in the paired XAML; named elements are null before this.
            InitializeComponent();
        }
    }
}
