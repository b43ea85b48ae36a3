/*
 * Code-behind for another compiled XAML view; its constructor only builds the markup-defined
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_store_services : BaseContentView
    {
        public cell_store_services()
        {
            InitializeComponent();
        }
    }
}
