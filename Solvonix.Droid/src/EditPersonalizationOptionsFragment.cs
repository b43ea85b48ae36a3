/*
 * Shows the personalization options edit view model as an authenticated recycler page, without
 * pull-to-refresh, over the main view model. It reuses the sign-in menu layout for a save action.
 * The action view's Click is bound to the view model's SaveCommand when the menu is created. The
 * window uses pan mode for the soft keyboard from OnCreate until OnDestroy restores resize.
 */
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using Solvonix.Core;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackstack: false, requiresAuthentication: true)]
    public class EditPersonalizationOptionsFragment : BaseRecyclerViewFragment<EditPersonalizationOptionsViewModel>
    {
        IMenuItem _saveItem;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.WarmGrayBackground));

        protected override bool EnablePullToRefresh => false;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.sign_in_menu, menu);
            _saveItem = menu.FindItem(Resource.Id.menu_item_sign_in);
            // Binds the Click event of the menu item's action view by name, so a tap runs
            // SaveCommand with no handler written here.
            var bindingSet = this.CreateBinding(_saveItem.ActionView).For(nameof(_saveItem.ActionView.Click));
            bindingSet.To<EditPersonalizationOptionsViewModel>(vm => vm.SaveCommand).Apply();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Undoes the AdjustPan set in OnCreate.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }
    }
}
