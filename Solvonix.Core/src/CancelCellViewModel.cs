/*
 * Cell view model for a cancel button that exposes the button label and a command that forwards to
 * a command supplied by the caller.
 */
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class CancelCellViewModel : BaseCellViewModel
    {
        IMvxCommand _CancelCommand;
        readonly IMvxCommand _givenCancelCommand;
        
        /// <summary>
        /// Cancel Command
        /// </summary>
        /// <value>The cancel command.</value>
        public IMvxCommand CancelCommand
        {
            // The constructor stores the supplied command in this field, so the lazy DoCancel
            // wrapper is created only when that command was null. In that case executing it does
            // nothing, because DoCancel forwards to the same null reference.
            get => _CancelCommand ??= new MvxCommand(DoCancel);
        }
        
        string _cancelBtnText;
        
        /// <summary>
        /// Cancel Button text
        /// </summary>
        /// <value>The cancel button text.</value>
        public string CancelBtnText
        {
            get => _cancelBtnText;
            set => SetProperty(ref _cancelBtnText, value);
        }
        
        public CancelCellViewModel(string btnTitle, IMvxCommand cancelCommand)
        {
            CancelBtnText = btnTitle;
            _CancelCommand = cancelCommand;
            _givenCancelCommand = cancelCommand;
        }
        
        void DoCancel()
        {
            _givenCancelCommand?.Execute();
        }
    }
}
