/*
 * Code-behind for another compiled XAML view on BaseContentView, whose constructor only loads the
 * layout declared in its XAML.
 */
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_loading : BaseContentView
    {
        public cell_loading ()
		{
			InitializeComponent ();
		}
    }
}
