/*
 * Compiled XAML view whose code-behind adds no logic beyond construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_guest : BaseContentView
    {
        public cell_complete_care_guest()
        {
            // Loads the markup's elements, which are unset before this call.
            InitializeComponent();
        }
    }
}
