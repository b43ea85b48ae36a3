/*
 * Code-behind for a compiled-XAML view deriving from BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_sub_category : BaseContentView
    {
        public cell_complete_care_sub_category()
        {
            // Loads the markup's visual tree into this view.
            InitializeComponent();
        }
    }
}
