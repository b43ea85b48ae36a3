/*
 * Constructs this view only by loading its XAML layout, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_services : BaseContentView
    {
        public fragment_services()
        {
            // Must run before any access to elements named in the XAML.
            InitializeComponent();
        }
    }
}
