/*
 * Code-behind for a compiled XAML view derived from BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_gradient : BaseContentView
    {
        public cell_complete_care_gradient()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
