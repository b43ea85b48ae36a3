/*
 * Code-behind for a XAML-defined view deriving from BaseContentView, with its markup compiled at
 * build time.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_rd_pals_check : BaseContentView
    {
        public cell_rd_pals_check()
        {
            // Builds the elements declared in the XAML; they are unset until this runs.
            InitializeComponent();
        }
    }
}
