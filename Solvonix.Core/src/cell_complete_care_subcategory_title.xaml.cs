/*
 * Code-behind for a view whose layout lives entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_subcategory_title : BaseContentView
    {
        public cell_complete_care_subcategory_title()
        {
            // Instantiates the elements declared in the markup.
            InitializeComponent();
        }

    }
}
