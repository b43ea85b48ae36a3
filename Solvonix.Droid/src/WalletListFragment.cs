/*
 * Shows the wallet list in the shared selection list layout, with an add button whose click runs
 * the view model's AddCommand. The same file declares an empty abstract WishListFragment base and
 * a WishListListFragment that shows the wish list layout in the welcome container.
 */
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Android.OS;
using Android.Views;

namespace Solvonix.Droid
{
    [ModalPresentation(fullscreen: true)]
    [PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged: true)]
    public class WalletListFragment : BaseFragment<WalletListViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_recycler_view_static_data_selection_list;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			inflater.Inflate(Resource.Menu.menu_add, menu);
			var addItem = menu.FindItem(Resource.Id.add);

            // The anonymous handler is attached each time the menu is created and, being a lambda,
            // cannot be detached later.
            addItem.ActionView.Click += (o, s) =>
            {
                ViewModel.AddCommand.Execute();
            };
		}
	}

	/// <summary>
	/// Non-generic and empty; it only derives from BaseFragment.
	/// </summary>
	public abstract class WishListFragment : BaseFragment
    {
    }

    /// <summary>
    /// Unlike the create-account screen, this presentation may start a new activity and pops the
    /// back stack to its root.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentationAttribute(resId: Resource.Id.navigation_welcome, canStartNewActivity: true, addToBackStack: false, activityHostViewModelType: typeof(MainViewModel), PopBackStackAttribute = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.ToRoot)]
    public class WishListListFragment : BaseFragment<WishListListViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_wish_list_list;
    }
}
