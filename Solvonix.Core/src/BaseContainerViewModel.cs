/*
 * Abstract MvvmCross view model base shared by the tab container view models, implementing
 * IContainerViewModel.
 */
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public abstract class BaseContainerViewModel : MvxViewModel, IContainerViewModel
    {
        protected BaseContainerViewModel() { }
    }
}
