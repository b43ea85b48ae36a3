/*
 * Provides the page fragment base on top of BaseFragment, with a generic form that re-exposes the
 * inherited ViewModel cast to TViewModel.
 */
using MvvmCross.ViewModels;

namespace Solvonix.Droid
{
    public abstract class BasePageFragment : BaseFragment
    {
    }

    public abstract class BasePageFragment<TViewModel> : BasePageFragment
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
