/*
 * Code-behind for a XAML content view; construction just loads the layout declared in markup.
 */
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading;
using FFImageLoading.Svg.Forms;

namespace Solvonix.Core
{
    public partial class cell_expiration_date : BaseContentView
    {
        public cell_expiration_date()
        {
            // Builds the XAML-declared children; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
