/*
 * Content view that, once its XAML is loaded, sets the screen-reader order of its two name labels:
 * NameLabel first, then Name2Label.
 */
using System.Collections.Generic;
using Solvonix.Core.UI.Entities.Models.Home;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSubCatNameSemanticView : ContentView
    {
        public HomePetsSubCatNameSemanticView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the named labels; before that
            // they would be null.
            SubCatOrderView.ViewOrder = new List<View>
            {
                NameLabel,
                Name2Label
            };
        }
    }
}
