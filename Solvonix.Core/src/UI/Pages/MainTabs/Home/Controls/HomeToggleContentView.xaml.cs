/*
 * A Xamarin.Forms content view whose layout comes entirely from its paired XAML markup.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls
{
    public partial class HomeToggleContentView : ContentView
    {
        public HomeToggleContentView()
        {
            // Loads the XAML-declared child elements; without this the view stays empty.
            InitializeComponent();
        }
    }
}
