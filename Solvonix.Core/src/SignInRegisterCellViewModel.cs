/*
 * Offers sign in and register actions from a cell. Each command is cached on first read and
 * navigates through NavigationService: sign in goes to LoginViewModel tagged with the Home source,
 * and register goes to UserRequestViewModel.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class SignInRegisterCellViewModel : BaseCellViewModel
    {
        private IMvxCommand _signInCommand;
        private IMvxCommand _registerCommand;

        #region Commands
        public IMvxCommand SignInCommand
            => _signInCommand ?? (_signInCommand = new MvxAsyncCommand(SignIn));

        public IMvxCommand RegisterCommand
            => _registerCommand ?? (_registerCommand = new MvxAsyncCommand(Register));
        #endregion

        public SignInRegisterCellViewModel()
        {
        }

        #region Methods

        private Task SignIn()
        {

            var navParam = new LoginParameter(LoginSource.Home);
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(navParam);
        }

        private Task Register()
        {
            // Registration opens as a modal root and is told not to show the main view model. The
            // task from Navigate is returned, so the async command awaits the navigation.
            var navParam = new UserRegistrationParameter()
            {
                ShouldShowMainViewModel = false,
                IsModalRoot = true
            };

            return NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(navParam);
        }

        #endregion
    }
}
