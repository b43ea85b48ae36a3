/*
 * Code-behind for a Xamarin.Forms view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShippingOptionsContentView : Xamarin.Forms.ContentView
    {
        public ShippingOptionsContentView()
        {
            // Builds the XAML-declared children; named elements are null before this call.
            this.InitializeComponent();
        }
    }
}
