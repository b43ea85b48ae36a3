/*
 * Content view whose whole layout comes from its build-time compiled XAML.
 */
using Solvonix.Core.UI.Entities.Models.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductOptionsContentView : ContentView
    {
        public ProductOptionsContentView()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
