/*
 * Code-behind that only loads its XAML layout, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_complete_care_vertical_rule : BaseContentView
    {
        public cell_complete_care_vertical_rule()
        {
            // Without this call the markup's content is never built.
            InitializeComponent();
        }
    }
}
