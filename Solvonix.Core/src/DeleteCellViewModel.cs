/*
 * Cell view model for a delete button whose command relays to a command supplied by the caller,
 * and logs an error instead when none was given.
 */
using MvvmCross.Commands;
using MvvmCross.Logging;
using Solvonix.Core.Resources.Localization;
namespace Solvonix.Core
{
    public class DeleteCellViewModel : BaseCellViewModel
    {
        IMvxCommand _deleteCommand;
        
        /// <summary>
        /// Delete the item in the list
        /// </summary>
        /// <value>The delete command.</value>
        public IMvxCommand DeleteCommand
        {
            // The command is created on first read, so every binding to this cell shares one
            // command instance that wraps DoDelete.
            get => _deleteCommand ??= new MvxCommand(DoDelete);
        }
        
        string _title;
        
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        
        readonly IMvxCommand _relayedCommand;
        
        public DeleteCellViewModel(string title, IMvxCommand relayedCommand)
        {
            Title = title;
            _relayedCommand = relayedCommand;
        }
        
        void DoDelete()
        {
            // A null relay is reported through the tagged logger instead of being thrown, so
            // tapping delete then has no visible effect.
            if (_relayedCommand == null)
            {
                MvxLoggerWrapper.TaggedError("DeleteCellViewModel", "_relayedCommand is null");
            }
            else
            {
                _relayedCommand.Execute();
            }
        }
    }
}
