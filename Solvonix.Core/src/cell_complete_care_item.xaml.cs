/*
 * Code-behind for a compiled XAML content view with no behavior of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_item : BaseContentView
    {
        public cell_complete_care_item()
        {
            // Creates the element tree declared in the markup when the view is constructed.
            InitializeComponent();
        }
    }
}
