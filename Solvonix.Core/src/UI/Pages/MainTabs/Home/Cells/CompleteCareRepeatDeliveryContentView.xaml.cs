/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    public partial class CompleteCareRepeatDeliveryContentView
    {
        public CompleteCareRepeatDeliveryContentView()
        {
            // Loads the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
