/*
 * Code-behind for a build-time compiled XAML view, whose constructor just builds the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_payment : BaseContentView
    {
        public cell_payment() => InitializeComponent();
    }
}
