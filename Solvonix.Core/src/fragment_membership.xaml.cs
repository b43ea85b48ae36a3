/*
 * Code-behind for another XAML view based on BaseContentView.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class fragment_membership : BaseContentView
    {
        public fragment_membership()
        {
            // Creates the markup's controls when the view is constructed.
            InitializeComponent(); 
        }
    }
}
