using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    // The main tabs. Each is a container in MainActivity's content frame that shows its root view
    // model (the pairs of MainActivity's _containerViewModelMap) and keeps its own child back stack.

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    public class CompleteCareTabContainerFragment : BaseMvxContainerFragment<CompleteCareTabContainerViewModel, CompleteCareViewModel>, IMainTab
    {
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    public class ShopTabContainerFragment : BaseMvxContainerFragment<ShopTabContainerViewModel, ShopViewModel>, IMainTab
    {
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    public class CartTabContainerFragment : BaseMvxContainerFragment<CartTabContainerViewModel, CartViewModel>, IMainTab
    {
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    public class ServicesTabContainerFragment : BaseMvxContainerFragment<ServicesTabContainerViewModel, ServicesViewModel>, IMainTab
    {
    }

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
    public class AccountTabContainerFragment : BaseMvxContainerFragment<AccountTabContainerViewModel, ProfileViewModel>, IMainTab
    {
    }
}
