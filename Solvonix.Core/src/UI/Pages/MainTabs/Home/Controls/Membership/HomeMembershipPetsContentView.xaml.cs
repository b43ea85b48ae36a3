/*
 * Code-behind for a ContentView whose layout is defined in XAML and compiled at build time; it
 * adds no logic beyond building that markup.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Home;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Xamarin.CommunityToolkit.Effects;
using Color = Xamarin.Forms.Color;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeMembershipPetsContentView : ContentView
    {
        public HomeMembershipPetsContentView()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
