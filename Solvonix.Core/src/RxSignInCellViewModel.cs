/*
 * Cell that exposes, unchanged for binding, a sign-in command passed in by its owner.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class RxSignInCellViewModel : BaseCellViewModel
    {
        public IMvxCommand SignInCommand { get; }

        public RxSignInCellViewModel(IMvxCommand doSignIn)
        {
            SignInCommand = doSignIn;
        }
    }
}
