/*
 * Xamarin.Forms content view whose layout comes from its paired XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public partial class HomePetsSubCategoryContentView : ContentView
    {
        public HomePetsSubCategoryContentView()
        {
            // Builds the XAML-declared children; without it the view stays empty.
            InitializeComponent();
        }
    }
}
