/*
 * Shows a fullscreen selectable list with a search field and a save button in the options menu.
 * Typing in the search field pushes each change into the view model's SearchQuery. Tapping save
 * runs DoSaveCommand. Between OnResume and OnPause a weak subscription to SaveEnabled keeps the
 * save item's enabled state in step with the view model. OnDestroy detaches the save click
 * handler.
 */
using System;
using System.ComponentModel;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.WeakSubscription;
using Solvonix.Core;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Solvonix.Droid
{
    [ModalPresentation(fullscreen: true)]
	[PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged:true)]
	public class StaticDataSelectionListFragment : BaseFragment<StaticDataSelectionListViewModel>, SearchView.IOnQueryTextListener
	{
		protected override int FragmentId => Resource.Layout.fragment_recycler_view_static_data_selection_list;

		IMenuItem _saveItem { get; set; }
		IDisposable _saveEnabledToken;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			HasOptionsMenu = true;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			inflater.Inflate(Resource.Menu.menu_cross_list, menu);
			_saveItem = menu.FindItem(Resource.Id.save_data);
			var searchItem = menu.FindItem(Resource.Id.action_search);

            SearchView searchView = searchItem.ActionView.JavaCast<SearchView>();
            searchItem.SetContentDescription("Search Button");
            // The search item stays hidden unless the view model turns search on.
            searchItem.SetVisible(ViewModel.SearchVisible);
            var searchPlate = (EditText)searchView.FindViewById(Resource.Id.search_src_text);
            if (searchPlate != null)
            {
                // A single enabled-state entry, so the white text colour applies whenever the
                // field is enabled.
                int[][] borderStates = new int[][] { new int[] { Android.Resource.Attribute.StateEnabled } };
                int[] borderColors = new int[] { ContextCompat.GetColor(Activity, Resource.Color.SolvonixWhite) };

                searchPlate.Hint = "Find Value";
                searchPlate.SetTextColor(new ColorStateList(borderStates, borderColors));
                searchPlate.SetHintTextColor(new Color(180, 180, 180));
                searchPlate.SetTypeface(ResourcesCompat.GetFont(this.Context, Resource.Font.proxima_nova), Android.Graphics.TypefaceStyle.Normal);
                // SetTextCursorDrawable needs API 29 (Q). Below that, the text and hint colours
                // set above are replaced and a background colour is added.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Q)
                {
                    searchPlate.SetTextCursorDrawable(Resource.Drawable.solvonix_blue_cursor);
                }
                else
                {
                    searchPlate.SetTextColor(new Color(51, 51, 51));
                    searchPlate.SetHintTextColor(new Color(101, 101, 101));
                    searchPlate.SetBackgroundColor(new Color(242, 242, 242));
                }
            }
            // Routes text changes to OnQueryTextChange and submits to OnQueryTextSubmit below.
            searchView.SetOnQueryTextListener(this);

            _saveItem.ActionView.Click += SaveClicked;
		}

		void SaveClicked(object sender, EventArgs e)
		{
            // The cast requires XFViewModel to be a StaticDataSelectionListViewXFViewModel.
            var viewModel = (StaticDataSelectionListViewXFViewModel)XFViewModel;
            viewModel.DoSaveCommand.Execute();
        }

		public override void OnResume()
		{
			base.OnResume();

            // Subscribed on every resume and disposed on every pause, so only one subscription is
            // live while the fragment is visible.
            _saveEnabledToken = ViewModel.WeakSubscribe(() => ViewModel.SaveEnabled, OnSaveChanged);
        }

        public override void OnPause()
        {
            base.OnPause();

            _saveEnabledToken.Dispose();
        }

        void OnSaveChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null check covers a change that arrives before the menu has created the save
            // item.
            _saveItem?.SetEnabled(ViewModel.SaveEnabled);
        }

        public override void OnDestroy()
		{
			base.OnDestroy();
			if (_saveItem != null)
				_saveItem.ActionView.Click -= SaveClicked;
		}

        /// <summary>
        /// Each keystroke overwrites SearchQuery; a null view model simply skips the update.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            var viewModel = (StaticDataSelectionListViewXFViewModel)XFViewModel;
            
            if(viewModel != null)
                viewModel.SearchQuery = newText;

            return true;
        }

        /// <summary>
        /// Returning true marks the submit as handled, so the SearchView takes no default action on
        /// it.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            return true;
        }
    }

}
