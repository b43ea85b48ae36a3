/*
 * Builds this partial view's controls from its XAML markup when constructed.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{

    public partial class VitalCareInfoContentView
    {
        public VitalCareInfoContentView()
        {
            InitializeComponent();
        }
    }
}
