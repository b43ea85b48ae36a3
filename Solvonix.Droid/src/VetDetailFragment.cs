/*
 * Shows vet details in a fullscreen modal with a save menu item. Selecting save runs the view
 * model's SaveCommand; any other menu item goes to the base handling.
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
    public class VetDetailFragment : BaseFragment<VetDetailViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_vet_detail;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Without this the fragment's menu, and so the save item, is never created.
			HasOptionsMenu = true;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			inflater.Inflate(Resource.Menu.menu_save_data, menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
            if (item.ItemId == Resource.Id.save_data)
            {
                ViewModel.SaveCommand.Execute();
                // Returning true consumes the selection so the base does not handle it again.
                return true;
            }

			return base.OnOptionsItemSelected(item);
		}
    }
}
