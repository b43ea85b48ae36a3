/*
 * Rewards page for the cart tab, built from its XAML and tied to RewardsPageViewModel through the
 * generic BaseAppPage base.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class RewardsPage : BaseAppPage<RewardsPageViewModel>
    {
        public RewardsPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
