/*
 * Code-behind for a XAML-defined content view, whose constructor only loads the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_pals_rewards_progress : BaseContentView
    {
        public cell_pals_rewards_progress()
        {
            // Builds the child elements declared in the paired XAML.
            InitializeComponent();
        }
    }
}
