/*
 * Shows a modal list screen whose options menu offers a save action. Inflating the menu stores the
 * save item and hooks its action view's click to the view model's save command. Destroying the
 * fragment unhooks that handler, so the two steps pair up.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross;
using Solvonix.Core;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class RepeatCadenceFragment : BaseRecyclerViewFragment<RepeatCadenceViewModel>
    {
        /// <summary>
        /// Stays null until the menu is inflated, which is why OnDestroy checks it before
        /// detaching.
        /// </summary>
        IMenuItem _saveItem;

        protected override int FragmentId => Resource.Layout.SimpleRecyclerView;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.WarmGrayBackground));

        protected override bool EnablePullToRefresh => false;

        /// <summary>
        /// The sign-in menu item is reused as the save button, which runs DoSaveCommand.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.sign_in_menu, menu);
            // The click is attached to the item's action view rather than to the item, so that
            // menu layout needs an action view on this item.
            _saveItem = menu.FindItem(Resource.Id.menu_item_sign_in);
            _saveItem.ActionView.Click += SaveClicked;
        }

        void SaveClicked(object sender, EventArgs e)
        {
            ViewModel.DoSaveCommand.Execute();
        }

        /// <summary>
        /// Detaches the click handler added in OnCreateOptionsMenu.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;
        }
    }
}
