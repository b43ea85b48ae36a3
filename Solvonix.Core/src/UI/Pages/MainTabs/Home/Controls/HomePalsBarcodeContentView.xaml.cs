/*
 * Sets, once the XAML has loaded, the order in which the view's named child elements are stepped
 * through.
 */
using System.Collections.Generic;
using Solvonix.Core.UI.Entities.Models.Home;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls
{
    public partial class HomePalsBarcodeContentView : ContentView
    {
        public HomePalsBarcodeContentView()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the named elements are only created
            // when the XAML loads. The order of the list, from the icons to the close button, is
            // the order that gets applied.
            PalsBarcodeOrderView.ViewOrder = new List<View>
            {
                VitalCareCoreIconImage,
                VitalCarePremierIconImage,
                MembershipName,
                MemberSince,
                PalsNumber,
                Barcode,
                ClosePalsRewardsButton
            };
        }
    }
}
