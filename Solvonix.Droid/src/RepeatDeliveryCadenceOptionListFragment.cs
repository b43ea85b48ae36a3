/*
 * Shows the repeat delivery cadence options in a recycler list with a save action in the toolbar
 * menu. The save item's enabled state follows the view model's SaveEnabled through a weak
 * subscription made in OnResume and disposed in OnPause. Tapping the save item's action view runs
 * the view model's SaveCommand. OnPause disposes the token that OnResume stored, so the two calls
 * must stay paired.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.WeakSubscription;
using Solvonix.Core;
using static AndroidX.AppCompat.Widget.TooltipCompat;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged: true)]
    public class RepeatDeliveryCadenceOptionListFragment : BaseRecyclerViewFragment<RepeatDeliveryCadenceOptionListViewModel>
    {
        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.SolvonixWhite));
		/// <summary>
		/// Pull-to-refresh is disabled because the options list is fixed while it is being edited.
		/// </summary>
		protected override bool EnablePullToRefresh => false;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

		protected override int FragmentId => Resource.Layout.fragment_recycler_view_standard_with_toolbar;

        IMenuItem _saveItem { get; set; }
        /// <summary>
        /// Holds the SaveEnabled subscription from OnResume until OnPause disposes it.
        /// </summary>
        IDisposable _saveEnabledToken;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this flag Android does not call OnCreateOptionsMenu, so the save item would
            // never be created.
            HasOptionsMenu = true;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribing on resume and disposing on pause keeps the weak subscription tied to
            // when the screen is visible.
            _saveEnabledToken = ViewModel.WeakSubscribe(() => ViewModel.SaveEnabled, OnSaveChanged);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // This assumes the base class always installs a LinearLayoutManager.
            RecyclerView.AddItemDecoration(new DividerItemDecoration(
               RecyclerView.Context,
               ((LinearLayoutManager)RecyclerView.GetLayoutManager()).Orientation));

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();

            // Disposing ends the subscription, so SaveEnabled changes while paused do not reach
            // the save item.
            _saveEnabledToken.Dispose();
        }

        void OnSaveChanged(object sender, PropertyChangedEventArgs e)
        {
            // The save item stays null until the menu is built, so a change before then is
            // skipped. The item only takes the state on a later change.
            _saveItem?.SetEnabled(ViewModel.SaveEnabled);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			inflater.Inflate(Resource.Menu.menu_save_data, menu);
			_saveItem = menu.FindItem(Resource.Id.save_data);
			
            // This is detached in OnDestroy, which skips it if the menu was never created.
            _saveItem.ActionView.Click += SaveClicked;
		}

		void SaveClicked(object sender, EventArgs e)
        {
            ViewModel.SaveCommand.Execute();
        }

		public override void OnDestroy()
		{
			base.OnDestroy();
			if (_saveItem != null)
				_saveItem.ActionView.Click -= SaveClicked;
		}
	}
}
