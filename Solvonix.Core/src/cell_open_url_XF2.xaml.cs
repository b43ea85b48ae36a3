/*
 * Code-behind for a build-time-compiled XAML content view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_open_url_XF2 : BaseContentView
    {
        public cell_open_url_XF2()
        {
            // Builds the controls declared in the paired XAML; named elements stay null before
            // this call.
            InitializeComponent();
        }
    }
}
