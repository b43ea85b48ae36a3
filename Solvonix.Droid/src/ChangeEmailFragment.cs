/*
 * Shows the change-email screen inside the shared container layout with a save item in the options
 * menu whose click runs SaveCommand on the fragment's XFViewModel. The save item is kept in a
 * field so that OnDestroy can remove the same named handler that OnCreateOptionsMenu attached.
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
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class ChangeEmailFragment : BaseFragment<ChangeEmailViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        private IMenuItem _saveItem;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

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
            // This is a hard cast: if XFViewModel holds any other type, tapping save throws
            // InvalidCastException instead of saving.
            var viewModel = ((ChangeEmailXFViewModel)this.XFViewModel);
            viewModel.SaveCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;

        }
    }
}
