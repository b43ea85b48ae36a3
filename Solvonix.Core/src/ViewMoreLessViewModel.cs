/*
 * A toggle cell for a collapsible section. Its cached ToggleCommand flips IsCollapsed first and
 * then executes the parent command with the new value. The constructor sets the starting state,
 * the caption (default "VIEW MORE") and the parent command.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class ViewMoreLessViewModel : BaseCellViewModel
    {
        private bool _isCollapsed;
        private string _caption;
        IMvxCommand ParentToggleCommand;

        public bool IsCollapsed
        {
            get => _isCollapsed;
            set => SetProperty(ref _isCollapsed, value);
        }

        public string Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }

        private IMvxCommand _toggleCommand;

        public IMvxCommand ToggleCommand
        {
            get { return _toggleCommand ?? (_toggleCommand = new MvxCommand(DoToggleCommand)); }
        }

        public ViewMoreLessViewModel(IMvxCommand toggleCommand, bool isCollapsed, string caption = "VIEW MORE")
        {
            IsCollapsed = isCollapsed;
            Caption = caption;
            ParentToggleCommand = toggleCommand;
        }

        /// <summary>
        /// Flipping before Execute means the parent gets the new state: a collapsed cell passes
        /// false.
        /// </summary>
        private void DoToggleCommand()
        {
            IsCollapsed = !IsCollapsed;
            ParentToggleCommand.Execute(IsCollapsed);
        }
    }
}
