/*
 * Content view with build-time compiled XAML; its constructor calls InitializeComponent to create
 * the elements declared in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_pick_type_selection : BaseContentView
    {
        public cell_pick_type_selection()
        {
            InitializeComponent();
        }
    }
}
