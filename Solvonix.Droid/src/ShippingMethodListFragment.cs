/*
 * Shows the shipping method list view model as a modal, white recycler page with dividers and a
 * save menu item. While the fragment is resumed, a weak subscription to SaveEnabled enables or
 * disables the save item. The subscription is taken in OnResume and disposed in OnPause, so each
 * resume makes a fresh token. The save item's click runs SaveCommand, and OnDestroy detaches that
 * handler.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;
using Solvonix.Core;
using AndroidX.RecyclerView.Widget;
using Android;
using Android.Graphics;
using Android.Widget;
using System.ComponentModel;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class ShippingMethodListFragment : BaseRecyclerViewFragment<ShippingMethodListViewModel>
    {
        IDisposable _saveEnabledToken;

        protected override bool EnablePullToRefresh => false;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

        IMenuItem _saveItem { get; set; }
        protected override Color RecyclerBackgroundColor => Color.White;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Weakly subscribes to changes of SaveEnabled. The token is kept so OnPause can end
            // the subscription.
            _saveEnabledToken = ViewModel.WeakSubscribe(() => ViewModel.SaveEnabled,
                                                   OnSaveChanged);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Adds a divider whose orientation is read from the list's LinearLayoutManager.
            RecyclerView.AddItemDecoration(new DividerItemDecoration(RecyclerView.Context, (RecyclerView.GetLayoutManager() as LinearLayoutManager).Orientation));
            return view;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Disposing here ends the subscription taken in OnResume, so changes while paused do
            // not touch the menu.
            _saveEnabledToken.Dispose();
        }

        void OnSaveChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null-conditional skips the update when the change arrives before the menu
            // exists. The item then stays in its inflated state until the next change.
            _saveItem?.SetEnabled(ViewModel.SaveEnabled);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.sign_in_menu, menu);
            _saveItem = menu.FindItem(Resource.Id.menu_item_sign_in);
            // Each menu build attaches a handler to the new item's action view.
            _saveItem.ActionView.Click += SaveClicked;
        }

        void SaveClicked(object sender, EventArgs e)
        {
            ViewModel.SaveCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Only the handler on the last stored item is removed.
            if (_saveItem != null)
                _saveItem.ActionView.Click -= SaveClicked;
        }
    }
}
