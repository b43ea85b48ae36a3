/*
 * A Xamarin.Forms content view whose layout comes entirely from its compiled XAML, with no logic
 * of its own.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolvonixLoveContentView : ContentView
    {

        public SolvonixLoveContentView()
        {
            // Builds the XAML-defined child elements, so named elements are null until this runs.
            InitializeComponent();
            
        }

    }
}
