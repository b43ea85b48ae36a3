/*
 * Code-behind for a BaseContentView whose layout comes entirely from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_family : BaseContentView
    {
        public cell_complete_care_family()
        {
            // Without this call the XAML-defined content is never created.
            InitializeComponent();
        }
    }
}
