/*
 * Shows the address edit form inside the container layout with a save action in the options menu.
 * OnCreate switches the window to resize for the soft keyboard and OnDestroy switches it back to
 * pan, so the two calls must stay paired. A save click picks its target at click time: if an XF
 * view model type is found for this view model's type, the fragment's XFViewModel handles
 * SaveCommand; otherwise the MvvmCross view model's own SaveCommand runs.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;
using MvvmCross.Views;
using Solvonix.Droid;
using MvvmCross.Platforms.Android.Views;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class AddressDetailFragment : FormFragment<AddressDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.HasOptionsMenu = true;

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        private IMenuItem _saveItem;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // When the menu is rebuilt, bindings on the previous save item's action view are
            // cleared before the field is replaced by the newly inflated item.
            if (_saveItem != null)
            {
                this.ClearBindings(_saveItem.ActionView);
            }

            inflater.Inflate(Resource.Menu.SaveMenu, menu);

            _saveItem = menu.FindItem(Resource.Id.save);

            _saveItem.ActionView.Click += (o, s) =>
            {
                var viewModelLoader = new XFViewModelLoader();
                var vmType = viewModelLoader.LoadXFViewModel(this.ViewModel.GetType());
                if (vmType != null)
                {
                    var xfViewModel = (AddressDetailViewXFViewModel)this.XFViewModel;
                    xfViewModel.SaveCommand.Execute();
                }
                else {
                    this.ViewModel.SaveCommand.Execute();
                }
            };
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
