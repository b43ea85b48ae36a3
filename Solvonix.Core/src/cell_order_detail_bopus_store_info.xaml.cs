/*
 * Code-behind for a XAML content view that does nothing beyond loading its markup when
 * constructed.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_order_detail_bopus_store_info : BaseContentView
    {
        public cell_order_detail_bopus_store_info()
        {
            // Builds the controls declared in the paired XAML markup, so the view is empty without
            // this call.
            InitializeComponent();
        }
    }
}
