/*
 * List row that shows one message string, given at construction and exposed through the bindable
 * Message property.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class PalsPerksMessageCellViewModel : BaseCellViewModel
    {
        private string _message;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }
        public PalsPerksMessageCellViewModel(string message)
        {
            Message = message;
        }
    }
}
