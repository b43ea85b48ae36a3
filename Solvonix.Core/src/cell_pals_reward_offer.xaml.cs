/*
 * Code-behind for a Xamarin.Forms view whose layout comes from paired XAML markup.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_pals_reward_offer : BaseContentView
    {
        public cell_pals_reward_offer()
        {
            // Builds the XAML-defined elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
