/*
 * Shows the address book list inside the shared container layout and adds an add button to the
 * options menu whose click runs the view model's AddCommand. Setting HasOptionsMenu in OnCreate is
 * what makes Android call OnCreateOptionsMenu, so without it the button never appears.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class AddressBookListFragment : BaseFragment<AddressBookListViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.HasOptionsMenu = true;
        }

       public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
       {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.AddMenu, menu);

            var item = menu.FindItem(Resource.Id.add);

            // The click is taken from the item's action view rather than through
            // OnOptionsItemSelected, so the layout behind AddMenu must give the add item an action
            // view.
            item.ActionView.Click += (o, s) =>
            {
                this.ViewModel.AddCommand.Execute();
            };
        }
    }
}
