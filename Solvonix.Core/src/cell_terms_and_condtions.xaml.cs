/*
 * Code-behind for a compiled XAML view with no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_terms_and_condtions : BaseContentView
    {
        // stub
        public cell_terms_and_condtions()
        {
            // Named elements from the markup stay null until this runs.
            InitializeComponent();
        }
    }
}
