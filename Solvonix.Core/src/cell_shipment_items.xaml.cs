/*
 * View defined in compiled XAML. Constructing it loads that markup through InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_shipment_items : BaseContentView
    {
        public cell_shipment_items()
        {
            InitializeComponent();
        }
    }
}
