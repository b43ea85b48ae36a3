/*
 * Hosts a bound list whose toolbar carries an add action: pull-to-refresh is turned off, items
 * come from an MvvmCross recycler adapter over this fragment's binding context, and tapping the
 * add view runs the view model's AddCommand.
 */
using Android.OS;
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class AppendableListFragment<TViewModel> : BaseRecyclerViewFragment<TViewModel>
        where TViewModel : BaseListViewModel, IMenuAddViewModel
    {
        protected override bool EnablePullToRefresh => false;

        protected override int FragmentId => Resource.Layout.fragment_list;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without this the fragment is not asked to build options, so OnCreateOptionsMenu
            // never runs and the add action never appears.
            HasOptionsMenu = true;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.widget_add, menu);

            var item = menu.FindItem(Resource.Id.action_add);
            // The handler is attached to the item's action view, so a tap on that view goes
            // straight to AddCommand.
            item.ActionView.Click += (o, s) => ViewModel.AddCommand.Execute();
        }
    }
}
