/*
 * A "view more" cell showing how many more items remain. LabelText is computed from NumberMore on
 * each read, for example 3 gives "VIEW 3 MORE". The accessibility text is set once in the
 * constructor. ShowMoreCommand returns the parent's async command.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class ViewMoreViewModel : BaseCellViewModel
    {
        private int _numberMore;
        private string _showMoreAccessibilityText;
        IMvxAsyncCommand ParentShowMoreCommand;

        public int NumberMore
        {
            get => _numberMore;
            set => SetProperty(ref _numberMore, value);
        }

        public string ShowMoreAccessibilityText
        {
            get => _showMoreAccessibilityText;
            set => SetProperty(ref _showMoreAccessibilityText, value);
        }

        public string LabelText
        {
            // This text raises no change notification of its own when NumberMore changes.
            get => "VIEW " + NumberMore + " MORE";
        }


        private IMvxCommand _showMoreCommand;

        public IMvxCommand ShowMoreCommand
        {
            // Caches the command passed to the constructor on first read; this cell has no command
            // of its own.
            get { return _showMoreCommand ?? (_showMoreCommand = ParentShowMoreCommand); }
        }

        public ViewMoreViewModel(int numberMore, IMvxAsyncCommand showMoreCommand)
        {
            NumberMore = numberMore;
            ParentShowMoreCommand = showMoreCommand;
            // Built only here, so a later change to NumberMore leaves it as "View 3 more, button."
            // for a starting count of 3.
            ShowMoreAccessibilityText = string.Format("View {0} more, button.", NumberMore);
        }
    }
}
