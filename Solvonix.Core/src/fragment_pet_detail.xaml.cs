/*
 * Code-behind for a XAML-defined view; its constructor only loads the markup layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;

namespace Solvonix.Core
{
    public partial class fragment_pet_detail : BaseContentView
    {
        public fragment_pet_detail()
        {
            // Builds the elements declared in the paired XAML, so it must run before they are
            // used.
            InitializeComponent();
        }
    }
}
