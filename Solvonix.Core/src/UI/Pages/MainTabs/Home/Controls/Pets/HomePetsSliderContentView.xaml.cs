/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSliderContentView : ContentView
    {
        public HomePetsSliderContentView()
        {
            // Builds the XAML-declared elements; named ones stay null until this runs.
            InitializeComponent();
        }
    }
}
