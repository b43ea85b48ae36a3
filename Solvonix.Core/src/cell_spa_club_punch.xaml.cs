/*
 * Code-behind for a XAML view compiled at build time that adds no behavior beyond its markup.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_spa_club_punch : BaseContentView
    {
        public cell_spa_club_punch()
        {
            // Builds the elements declared in the markup.
            InitializeComponent();
        }

      
    }
}
