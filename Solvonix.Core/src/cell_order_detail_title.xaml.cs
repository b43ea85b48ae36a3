/*
 * Defines a XAML-compiled content view whose constructor just builds its markup.
 */
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_order_detail_title : BaseContentView
    {
        public cell_order_detail_title()
        {
            // Without this call, the children declared in the XAML are never created.
            InitializeComponent();
        }
    }
}
