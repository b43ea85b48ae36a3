/*
 * A cell with a fixed "Have a partner account?" button label, whose command forwards to the
 * command passed in.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class SolvonixPartnerCellViewModel : BaseCellViewModel
    {
        string _buttonText;

        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value); }
        }

        public IMvxCommand SolvonixPartnerLoginCommand { get; set; }

        public SolvonixPartnerCellViewModel(IMvxCommand solvonixPartnerLoginCommand)
        {
            ButtonText = "Have a partner account?";
            // The wrapper is a plain MvxCommand that can always execute, so the inner command's
            // CanExecute is not checked before Execute is forwarded.
            SolvonixPartnerLoginCommand = new MvxCommand(() => {
                solvonixPartnerLoginCommand.Execute();
            });
        }
    }
}
