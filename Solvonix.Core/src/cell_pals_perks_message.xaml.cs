/*
 * Code-behind for a XAML-compiled BaseContentView whose only work is loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_pals_perks_message : BaseContentView
    {
        public cell_pals_perks_message()
        {
            // Applies the compiled XAML; without this call the view would show none of its markup.
            InitializeComponent();
        }
    }
}
