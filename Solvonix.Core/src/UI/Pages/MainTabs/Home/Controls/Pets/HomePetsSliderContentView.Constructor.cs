/*
 * Constructs a content view whose layout comes from its XAML markup, compiled at build time rather
 * than parsed at runtime.
 */
using Xamarin.CommunityToolkit.Extensions;
using Solvonix.Core.UI.Entities.Models.Home;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePetsSliderContentView : ContentView
    {
        public HomePetsSliderContentView()
        {
            // Loads the markup and assigns named elements, so fields referencing them stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
