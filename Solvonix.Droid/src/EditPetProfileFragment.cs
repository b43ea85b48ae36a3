/*
 * Shows the pet profile edit form inside the container layout with one options-menu action chosen
 * by onboarding state. During onboarding a skip item runs SaveOrSkipCommand and the back button is
 * hidden; otherwise a save item runs SaveCommand and the back button is shown. OnViewCreated
 * copies IsOnboarding from the XFViewModel, and the property setter invalidates the activity's
 * options menu so OnCreateOptionsMenu runs again and rebuilds the menu for the new value. OnStart
 * has the XFViewModel run CheckRx each time the fragment becomes visible.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class EditPetProfileFragment : BaseFragment<EditPetProfileViewModel>
    {
        /// <summary>
        /// Holds whichever item, skip or save, was inflated last; both menu branches and OnDestroy
        /// share it.
        /// </summary>
        private IMenuItem _menuItem;
        private bool _isOnboarding;

        protected override int FragmentId => Resource.Layout.xf_container;

        public bool IsOnboarding
        {
            get
            {
                return _isOnboarding;
            }
            set
            {
                _isOnboarding = value;
                // Every set invalidates the menu, even one that repeats the current value; this is
                // how the menu catches up once OnViewCreated reads the view model's flag.
                this.UpdateOptionsMenu();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var viewModel = ((EditPetProfileXFViewModel)this.XFViewModel);
            this.IsOnboarding = viewModel.IsOnboarding;
        }

        public override void OnStart()
        {
            base.OnStart();

            // This runs on every start, so coming back to this screen repeats the check.
            EditPetProfileXFViewModel viewModel = (EditPetProfileXFViewModel)this.XFViewModel;

            viewModel.CheckRx();
        }

        private void SetMenuItem(MenuInflater inflater, int menuLayout, IMenu menu, int itemId)
        {
            inflater.Inflate(menuLayout, menu);

            _menuItem = menu.FindItem(itemId);

            // A missing id only logs a warning here and leaves _menuItem null for the caller.
            if (_menuItem == null)
            {
                Mvx.IoCProvider.Resolve<ILogger>().Warn("SetMenuItem", "Could not find menu item.");
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Before the menu is rebuilt, bindings on the previous item's action view are cleared.
            if (_menuItem != null)
            {
                this.ClearBindings(_menuItem.ActionView);
            }

            if (this.IsOnboarding)
            {
                SetMenuItem(inflater, Resource.Menu.SkipMenu, menu, Resource.Id.skip);

                _menuItem.ActionView.Click += this.SaveOrSkipClicked;
            }
            else
            {
                SetMenuItem(inflater, Resource.Menu.SaveMenu, menu, Resource.Id.save);

                _menuItem.ActionView.Click += this.SaveClicked;
            }

            SetBackButtonVisibility(!IsOnboarding);
        }

        private void SaveOrSkipClicked(object sender, EventArgs e)
        {
            var viewModel = ((EditPetProfileXFViewModel)this.XFViewModel);
            viewModel.SaveOrSkipCommand.Execute();
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            var viewModel = ((EditPetProfileXFViewModel)this.XFViewModel);
            viewModel.SaveCommand.Execute();
        }

        private void UpdateOptionsMenu()
        {
            this.Activity.InvalidateOptionsMenu();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_menuItem != null)
                _menuItem.ActionView.Click -= this.SaveClicked;

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
