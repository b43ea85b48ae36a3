/*
 * A cell whose only content is a sign-in command that runs the supplied async delegate through
 * MvxAsyncCommand.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class GuestProfileCellViewModel : BaseCellViewModel
    {
        public IMvxCommand SignInCommand { get; private set; }

        public GuestProfileCellViewModel(Func<Task> signIn)
        {
            SignInCommand = new MvxAsyncCommand(signIn);
        }
    }
}
