/*
 * Code-behind for a compiled XAML view that only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_repeat_delivery_item : BaseContentView
    {
        public cell_repeat_delivery_item()
        {
            // Must run before any XAML-named element is accessed.
            this.InitializeComponent();
        }
    }
}
