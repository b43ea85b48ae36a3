/*
 * XAML-backed view deriving from BaseContentView whose constructor just loads its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_pals_perks_nutrition : BaseContentView
    {
        public cell_pals_perks_nutrition()
        {
            // Builds the elements declared in the paired XAML file.
            InitializeComponent();


        }
    }
}
