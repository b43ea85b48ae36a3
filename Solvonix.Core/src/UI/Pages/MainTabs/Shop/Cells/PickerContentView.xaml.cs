/*
 * A Xamarin.Forms content view whose layout comes entirely from its build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerContentView : ContentView
    {
        public PickerContentView()
        {
            // Builds the XAML-declared children, which are unavailable until this runs.
            InitializeComponent();
        }
    }
}
