/*
 * Supplies the code-behind for a Xamarin.Forms content view whose layout is defined in its
 * compiled XAML.
 */
using System.ComponentModel.Design.Serialization;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductAttributeContentView : ContentView
    {
        public ProductAttributeContentView()
        {
            // Builds the XAML-declared elements; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
