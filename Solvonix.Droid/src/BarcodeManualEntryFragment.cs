/*
 * A modal screen that shows the manual barcode entry layout with a cancel item in its toolbar.
 * Whether the cancel item's action view is clicked or the menu item itself is selected, the view
 * model's cancel command runs.
 */
using System;
using Android.Views;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class BarcodeManualEntryFragment : BaseFragment<BarcodeManualEntryViewModel>
    {
        IMenuItem _cancelItem;

        protected override int FragmentId => Resource.Layout.barcode_manual_entry_view;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.signin_toolbar, menu);

            _cancelItem = menu.FindItem(Resource.Id.btn_cancel);
            // Clicks on the item's custom action view come here, and selections of the item itself
            // are routed in OnOptionsItemSelected.
            _cancelItem.ActionView.Click += CancelClicked;
        }

        public override void OnDestroyView()
        {
            // OnDestroyView can run without the menu ever having been created, in which case there
            // is no item to unhook.
            if (_cancelItem != null)
                _cancelItem.ActionView.Click -= CancelClicked;

            base.OnDestroyView();
        }

        void CancelClicked(object sender, EventArgs e)
        {
            // Nothing happens when the view model exposes no cancel command.
            ViewModel.CancelCommand?.Execute();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.btn_cancel)
            {
                CancelClicked(this, null);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
