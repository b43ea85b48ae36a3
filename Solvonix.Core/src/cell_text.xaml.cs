/*
 * A content view whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_text : BaseContentView
    {
        public cell_text()
        {
            // Builds the XAML-defined child elements; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
