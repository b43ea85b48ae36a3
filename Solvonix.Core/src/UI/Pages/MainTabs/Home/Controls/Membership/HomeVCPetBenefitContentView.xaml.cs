/*
 * Xamarin.Forms view whose content is defined entirely in its XAML, loaded when constructed.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership {

    public partial class HomeVCPetBenefitContentView : ContentView {

        public HomeVCPetBenefitContentView() {
            this.InitializeComponent();
        }
    }
}
