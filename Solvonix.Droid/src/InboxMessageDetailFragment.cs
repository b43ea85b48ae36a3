/*
 * Shows an inbox message detail screen with its own options menu. The menu is inflated after the
 * base call adds its items, and its delete item runs the delete command on the XFViewModel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.Views;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation]
    [PushPresentation(typeof(MainViewModel))]
    public class InboxMessageDetailFragment : BaseFragment<InboxMessageDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentInboxMessageDetail;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.inbox_message_detail_menu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Resource.Id.menu_delete)
            {
                ((InboxMessageDetailXFViewModel)XFViewModel).DeleteCommand.Execute();
            }
            // Every selection, delete included, still goes to the base handler, and its result
            // decides whether the item counts as handled.
            return base.OnOptionsItemSelected(item);
        }
    }
}
