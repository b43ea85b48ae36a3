/*
 * Code-behind for a XAML-compiled view that derives from BaseContentView and adds no logic of its
 * own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_pals_perks_header : BaseContentView
    {
        public cell_pals_perks_header()
        {
            // Builds the view's child elements from its compiled XAML markup.
            InitializeComponent();
        }
    }
}
