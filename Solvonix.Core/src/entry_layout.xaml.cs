/*
 * Forwards each text change in this Xamarin.Forms view to its EntryCellViewModel binding context's
 * TextChangedCommand.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class entry_layout : BaseContentView
    {
        public entry_layout()
        {
            InitializeComponent();
        }

        private void CustomUserEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Other or null binding contexts, and a null command, leave edits unreported.
            EntryCellViewModel entryCellViewModel = BindingContext as EntryCellViewModel;
            if (entryCellViewModel != null)
            {
                entryCellViewModel?.TextChangedCommand?.Execute();
            }
        }
    }
}
