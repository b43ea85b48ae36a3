/*
 * Code-behind that builds this view from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_rx_info_main : BaseContentView
    {
        public fragment_rx_info_main()
        {
            // Creates the XAML-declared child elements, so it must run before they are used.
            InitializeComponent();
        }
    }
}
