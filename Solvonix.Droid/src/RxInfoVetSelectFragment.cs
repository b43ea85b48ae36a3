/*
 * A form screen for choosing a vet, declared for both push and modal presentation. The toolbar
 * holds two save items, and exactly one is visible at a time. IsSaveButtonEnabled decides which,
 * and it is bound to the view model's IsSelected. The enabled item's action view is bound to
 * SaveVetCommand. OnCreate turns on the options menu, which is where both items are found and the
 * bindings are made.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Solvonix.Core;


namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), BackStackInclusive = false, Animated = true, WithToolbarTransition = true)]
    [ModalPresentation(true)]
    public class RxInfoVetSelectFragment : FormFragment<RxInfoVetSelectViewModel>
    {

        IMenuItem _saveButton;
        IMenuItem _saveButtonDisabled;

        protected override int FragmentId => Resource.Layout.rx_select_vet;

        /// <summary>
        /// The setter mirrors every change onto the two menu items, so it needs them found first.
        /// </summary>
        bool _isSaveButtonEnabled;
        public bool IsSaveButtonEnabled
        {
            get { return _isSaveButtonEnabled; }
            set
            {
                _isSaveButtonEnabled = value;
                UpdateSaveButtons();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this the options menu callback never runs, so there would be no save items
            // and no bindings.
            HasOptionsMenu = true;
        }

        void UpdateSaveButtons()
        {
            // For example, when IsSelected is true, btn_save is shown and btn_save_disabled is
            // hidden.
            _saveButton.SetVisible(IsSaveButtonEnabled);
            _saveButtonDisabled.SetVisible(!IsSaveButtonEnabled);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Bindings on the previous save action view are cleared, so the old view does not stay
            // bound to the save command when the menu is created again.
            if (_saveButton != null)
                this.ClearBindings(_saveButton.ActionView);

            inflater.Inflate(Resource.Menu.rx_info, menu);
            inflater.Inflate(Resource.Menu.toolbar_check, menu);

            // The items are looked up again each time the menu is inflated, so the bindings below
            // reach the items shown.
            _saveButton = menu.FindItem(Resource.Id.btn_save);
            _saveButtonDisabled = menu.FindItem(Resource.Id.btn_save_disabled);

            // This binding comes after both FindItem calls because it drives the setter, which
            // touches both items.
            this.CreateBinding(this)
                .For(p => p.IsSaveButtonEnabled)
                .To<RxInfoVetSelectViewModel>(vm => vm.IsSelected)
                .Apply();
            this.CreateBinding(_saveButton.ActionView)
                .For("Click")
                .To<RxInfoVetSelectViewModel>(vm => vm.SaveVetCommand)
                .Apply();

            // Applies the same visibility rule to the items just inflated.
            _saveButton.SetVisible(IsSaveButtonEnabled);
            _saveButtonDisabled.SetVisible(!IsSaveButtonEnabled);
        }
    }
}
