/*
 * Shows the pet weight selection screen, hides the keyboard on pause and puts a save item in the
 * options menu whose click runs the view model's DoSaveCommand. The item is kept so that OnDestroy
 * can detach the same named handler.
 */
using System;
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
    public class PetWeightSelectionFragment : BaseFragment<PetWeightSelectionViewModel>
    {
        /// <summary>
        /// A private auto-property used like a field; it stays null until the options menu is
        /// built.
        /// </summary>
        private IMenuItem _saveItem { get; set; }
        protected override int FragmentId => Resource.Layout.PetWeightSelectionFragment;
        protected override bool HideKeyboardOnPause => true;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.SaveMenu, menu);

            _saveItem = menu.FindItem(Resource.Id.save);

            // A named handler is used so OnDestroy can detach it. OnDestroy skips this if the menu
            // was never created.
            _saveItem.ActionView.Click += SaveClicked;
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            // Save goes straight to the MvvmCross view model here, not through an XFViewModel
            // cast.
            ViewModel.DoSaveCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;
        }
    }
}
