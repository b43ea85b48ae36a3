/*
 * Code-behind for a XAML-defined content view that adds no behavior beyond building its markup
 * layout.
 */
using System.Runtime.CompilerServices;
using FFImageLoading;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.Models.Shop.ProductDetail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductShippingContentView : ContentView {

        public ProductShippingContentView() {
            // InitializeComponent builds the compiled XAML tree; named elements stay null until it
            // returns.
            InitializeComponent();
        }
    }
}
