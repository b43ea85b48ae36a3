/*
 * Base for form screens: a typed BaseFragment that turns on HideKeyboardOnPause, with a private
 * helper that asks the activity to rebuild its options menu.
 */
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public abstract class FormFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : BaseViewModel, IMvxViewModel
    {
        protected override bool HideKeyboardOnPause => true;

        #region Helper Funcs

        void UpdateMenu()
        {
            Activity.InvalidateOptionsMenu();
        }

        #endregion
    }
}
