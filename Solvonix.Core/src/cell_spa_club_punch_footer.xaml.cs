/*
 * Code-behind for a build-time-compiled XAML view whose constructor only loads the elements
 * declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_spa_club_punch_footer : BaseContentView
    {
        public cell_spa_club_punch_footer()
        {
            InitializeComponent();
        }
    }
}
