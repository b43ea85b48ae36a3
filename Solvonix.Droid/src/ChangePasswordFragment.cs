/*
 * Shows the change-password screen inside the shared container layout with a save item in the
 * options menu whose click runs SaveCommand on the fragment's XFViewModel, cast to
 * ChangePasswordXFViewModel. OnDestroy detaches that handler, but only when the menu was built. It
 * then puts the window back into pan mode for the soft keyboard.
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
    public class ChangePasswordFragment : BaseFragment<ChangePasswordViewModel>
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

            // A named method rather than a lambda, so the -= in OnDestroy matches this
            // subscription and removes it.
            _saveItem.ActionView.Click += SaveClicked;
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            var viewModel = ((ChangePasswordXFViewModel)this.XFViewModel);
            viewModel.SaveCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
