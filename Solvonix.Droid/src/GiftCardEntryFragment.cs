/*
 * Shows the gift card entry view model modally, with a save action taken from the sign-in menu
 * layout. The action view's Click runs SaveCommand. The click handler and the pan keyboard mode
 * are set up in OnCreate and OnCreateOptionsMenu, and both are undone in OnDestroy.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class GiftCardEntryFragment : BaseFragment<GiftCardEntryViewModel>
    {
        IMenuItem _saveItem;

        protected override int FragmentId => Resource.Layout.GiftCardEntryView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without HasOptionsMenu the system does not call OnCreateOptionsMenu, and the save
            // item never appears.
            HasOptionsMenu = true;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.sign_in_menu, menu);
            _saveItem = menu.FindItem(Resource.Id.menu_item_sign_in);
            // A handler is attached each time the menu is built, but OnDestroy detaches only from
            // the last item stored in _saveItem.
            _saveItem.ActionView.Click += SaveClicked;
        }

        void SaveClicked(object sender, EventArgs e)
        {
            ViewModel.SaveCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }
    }
}
