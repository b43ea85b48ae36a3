/*
 * Presents a modal zip-code editor whose toolbar save action runs the view model's SaveCommand.
 * While the fragment exists, the activity window resizes for the soft keyboard, and OnDestroy
 * switches it back to pan mode.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class EditZipCodeFragment : BaseFragment<EditZipCodeViewModel>
    {
        private IMenuItem _saveItem;

        protected override int FragmentId => Resource.Layout.EditZipCodeModal;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this flag OnCreateOptionsMenu is not called, and the save action never
            // appears.
            HasOptionsMenu = true;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The menu can be built more than once, and dropping the binding on the previous
            // action view keeps an old, detached view from still being bound to SaveCommand.
            if (_saveItem != null)
            {
                this.ClearBindings(_saveItem.ActionView);
            }
            inflater.Inflate(Resource.Menu.Save, menu);
            _saveItem = menu.FindItem(Resource.Id.action_save);
            this.CreateBinding(_saveItem.ActionView).For("Click").To((EditZipCodeViewModel vm) => vm.SaveCommand).Apply();
        }
    }
}
