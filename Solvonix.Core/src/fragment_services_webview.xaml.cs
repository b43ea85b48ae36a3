/*
 * XAML-backed content view whose constructor only builds its markup.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class fragment_services_webview : BaseContentView
    {
        public fragment_services_webview()
        {
            // Creates the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
