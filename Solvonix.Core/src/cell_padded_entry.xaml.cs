/*
 * Code-behind for a padded entry cell that passes each text change to the bound view model's
 * command.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class cell_padded_entry : BaseContentView
    {
        public cell_padded_entry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast throws unless BindingContext is a PaddedEntryCellViewModel; a null command is
        /// skipped.
        /// </summary>
        void CustomUserEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((PaddedEntryCellViewModel)this.BindingContext).TextChangedCommand?.Execute();
        }
    }
}
