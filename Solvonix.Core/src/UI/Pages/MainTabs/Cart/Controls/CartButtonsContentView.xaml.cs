/*
 * Code-behind for a Xamarin.Forms ContentView with compiled XAML; it adds no logic beyond loading
 * that layout.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartButtonsContentView : ContentView
    {
        public CartButtonsContentView()
        {
            // Builds the elements declared in XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
