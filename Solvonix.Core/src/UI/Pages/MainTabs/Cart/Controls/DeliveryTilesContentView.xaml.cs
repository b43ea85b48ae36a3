/*
 * Code-behind for a XAML-compiled content view whose construction only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryTilesContentView : ContentView
    {
        public DeliveryTilesContentView ( )
        {
            // Builds the child controls declared in the paired XAML file.
            InitializeComponent( );
        }
    }
}
