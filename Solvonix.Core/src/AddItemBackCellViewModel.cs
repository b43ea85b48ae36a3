/*
 * Backs a row that restores an item: taps on AddItBackCommand are forwarded to a command the
 * caller passes in, which the cell holds only through a weak reference.
 */
using System;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class AddItemBackCellViewModel : BaseCellViewModel
    {
        private IMvxCommand _addItBackCommand;
        public IMvxCommand AddItBackCommand
        {
            get
            {
                return _addItBackCommand ??(_addItBackCommand = 
                new MvvmCross.Commands.MvxCommand(DoAddItBack));
            }
        }

        /// <summary>
        /// Weak so the cell does not keep the caller's command alive; DoAddItBack runs it only
        /// while it still exists, and a tap after it is collected does nothing.
        /// </summary>
        private WeakReference <IMvxCommand> _doAddBackCommand;
        private void DoAddItBack()
        {
            if (_doAddBackCommand.TryGetTarget(out var cmd))
            {
                cmd.Execute();
            }
        }

        private string _title;
        public string Title {
            get { return _title; }
            set
            {
                SetProperty(ref _title, value);
            }
        }
        public AddItemBackCellViewModel(string title, IMvxCommand doAddBack)
        {
            Title = title;
            _doAddBackCommand = new WeakReference<IMvxCommand>(doAddBack);
        }
    }
}
