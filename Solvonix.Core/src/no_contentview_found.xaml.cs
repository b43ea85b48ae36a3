/*
 * Placeholder view built by the selector's fallback template; its constructor only loads XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class no_contentview_found : ContentView
    {
        public no_contentview_found()
        {
            InitializeComponent ();
        }
	}
}
