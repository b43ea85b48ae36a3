/*
 * Code-behind for a second BaseContentView subclass; construction just builds the controls
 * declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_edit_curbside_details : BaseContentView
    {
        public fragment_edit_curbside_details()
        {
            InitializeComponent();
        }
    }
}
