/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    public partial class AddProductItemBackContentView : ContentView
    {
        public AddProductItemBackContentView()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
