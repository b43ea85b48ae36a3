/*
 * Gives the view a parameterless constructor that builds its XAML-declared content.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
    public partial class HomePalsRewardsContentView : ContentView
    {
        public HomePalsRewardsContentView()
        {
            // Until this runs, elements named in the XAML are still unset.
            InitializeComponent();
        }
    }
}
