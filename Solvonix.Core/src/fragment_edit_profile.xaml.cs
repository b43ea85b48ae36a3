/*
 * Code-behind for a XAML view compiled at build time; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_edit_profile : BaseContentView
    {
        public fragment_edit_profile()
        {
            // Without this call, the elements declared in the XAML are never created.
            InitializeComponent();
        }
    }
}
