/*
 * Code-behind for a XAML content view whose constructor only loads its compiled markup and adds no
 * behavior of its own.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuantitySaveLaterDeleteContentView : ContentView
    {
        public QuantitySaveLaterDeleteContentView()
        {
            // Builds the elements declared in the XAML, so named elements can be used only after
            // this call.
            InitializeComponent();
        }
    }
}
