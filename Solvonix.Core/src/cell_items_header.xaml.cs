/*
 * Code-behind for a build-time-compiled XAML view derived from BaseContentView; constructing it
 * only builds its XAML-defined layout.
 */
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_items_header : BaseContentView
    {
        public cell_items_header ()
		{
			InitializeComponent ();
        }
    }
}
