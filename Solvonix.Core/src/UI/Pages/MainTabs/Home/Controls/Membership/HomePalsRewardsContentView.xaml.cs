/*
 * Content view with no code logic; its layout comes from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
    public partial class HomePalsRewardsContentView : ContentView
    {
        public HomePalsRewardsContentView()
        {
            // Builds the XAML-declared children, so it must run first.
            InitializeComponent();
        }
    }
}
