/*
 * Code-behind of a XAML-defined BaseContentView.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_login : BaseContentView
    {
        public fragment_login()
        {
            // Loads the elements declared in the XAML markup.
            InitializeComponent(); 
        }
    }
}
