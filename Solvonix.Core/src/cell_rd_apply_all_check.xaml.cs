/*
 * Code-behind for a XAML-defined view; its constructor just loads the paired markup.
 */
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_rd_apply_all_check : BaseContentView
    {
        public cell_rd_apply_all_check ()
        {
            // Builds the view from its XAML; named elements stay null until this runs.
            InitializeComponent ();
        }
    }
}
