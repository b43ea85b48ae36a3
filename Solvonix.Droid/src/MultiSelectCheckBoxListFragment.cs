/*
 * Shows a modal list of checkable items with pull-to-refresh and a logo, and adds a save action to
 * the toolbar. The save item's action view is bound to SaveCommand, and picking the item from the
 * menu also runs that command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

using Solvonix.Core;

using MvvmCross.Commands;

using Resource = Solvonix.Droid.Resource;
namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [ModalPresentation(true)]
    public class MultiSelectCheckBoxListFragment : BaseRecyclerViewFragment<MultiSelectCheckBoxListViewModel>, IMvxBindingContextOwner
    {
        protected override int FragmentId => Resource.Layout.fragment_basic_list;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

        private IMenuItem _saveButton;

        protected override bool EnablePullToRefresh => true;
        protected override bool ShouldShowLogo => true;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.multi_select_list, menu);

            // The binding below uses the item's ActionView, so the menu resource must give the
            // save item an action view or this binding has no target.
            _saveButton = menu.FindItem(Resource.Id.saveCommand);

            // The menu can be rebuilt many times, so old bindings on the item are dropped first to
            // avoid a second Click handler.
            this.ClearBindings(_saveButton);

            this.CreateBinding(_saveButton.ActionView)
                .For("Click")
                .To((MultiSelectCheckBoxListViewModel vm) => vm.SaveCommand)
                .Apply();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returns true so the save tap is not also handled by the base fragment.
            if (item.ItemId == Resource.Id.saveCommand)
            {
                ViewModel.SaveCommand.Execute();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
