/*
 * Shows a product search screen: a divided list of grouped result cells under a search field that
 * is open in the toolbar. Typing writes the view model's SearchQuery, and submitting runs
 * SearchCommand with the query. Collapsing the search item closes the view model. While the
 * fragment exists, the window resizes for the keyboard, and OnDestroy sets the mode to pan.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), BackStackInclusive = false, Animated = true, WithToolbarTransition = true)]
    public class SearchFragment : BaseRecyclerViewFragment<SearchViewModel>, MenuItemCompat.IOnActionExpandListener, SearchView.IOnQueryTextListener
    {
        SearchView _searchView;

        protected override bool ShouldHideMainMenuIcons => true;

        protected override bool EnablePullToRefresh => false;

        protected override int FragmentId => Resource.Layout.recyclerview;

        /// <summary>
        /// Every read builds a new adapter over the fragment's binding context.
        /// </summary>
        protected override MvvmCross.DroidX.RecyclerView.IMvxRecyclerAdapter RecyclerViewAdapter
            => new CellGroupingAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        protected override Android.Graphics.Color RecyclerBackgroundColor
            => new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.white));

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            var manager = RecyclerView.GetLayoutManager();

            // The cast throws if the base class's layout manager is not a LinearLayoutManager; the
            // divider follows that manager's orientation.
            RecyclerView.AddItemDecoration(new DividerItemDecoration(RecyclerView.Context, ((LinearLayoutManager)manager).Orientation));

            return view;
        }

        #region Search View

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.product_search, menu);

            IMenuItem searchItem = menu.FindItem(Resource.Id.action_search);
            // The listener is registered before expanding, so the expand and later collapse both
            // reach this fragment.
            MenuItemCompat.SetOnActionExpandListener(searchItem, this);
            searchItem.ExpandActionView();

            // ActionView is typed as a plain View, so a Java cast is needed to reach the AndroidX
            // SearchView.
            _searchView = Android.Runtime.Extensions.JavaCast<global::AndroidX.AppCompat.Widget.SearchView>(searchItem.ActionView);

            // The as-cast yields null for other parameter types, and then the margin change is
            // skipped.
            var lp = _searchView.FindViewById<LinearLayout>(Resource.Id.search_bar).LayoutParameters as LinearLayout.LayoutParams;

            if (lp is not null)
            {
                lp.LeftMargin = 0;
                // The parameters are reassigned so the zeroed left margin takes effect.
                _searchView.FindViewById<LinearLayout>(Resource.Id.search_bar).LayoutParameters = lp;
            }

            EditText editText = _searchView.FindViewById<EditText>(Resource.Id.search_src_text);

            if (editText is not null)
            {
                // One state (enabled) is mapped to one color (white) for the typed text.
                int[][] states = new int[][]
                {
                    new int[] { Android.Resource.Attribute.StateEnabled }
                };
                int[] colors = new int[]
                {
                    ContextCompat.GetColor(Activity, Resource.Color.white)
                };

                editText.Hint = "Search Products";
                editText.SetTextColor(new ColorStateList(states, colors));
                editText.SetHintTextColor(new Android.Graphics.Color(180, 180, 180));
                editText.SetTypeface(ResourcesCompat.GetFont(Context, Resource.Font.montserrat_regular),
                    Android.Graphics.TypefaceStyle.Normal);

                // Q is API 29, the level that allows setting the cursor drawable directly.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Q)
                {
                    editText.SetTextCursorDrawable(Resource.Drawable.cursor_black);
                }
                else
                {
                    // Fallback below API 29, where the cursor drawable cannot be set
                    editText.SetTextColor(new Android.Graphics.Color(51, 51, 51));
                    editText.SetHintTextColor(new Android.Graphics.Color(101, 101, 101));
                    // On older versions these darker text colors and light grey background replace
                    // the white text set above.
                    editText.SetBackgroundColor(new Color(242, 242, 242));
                }
                if(ViewModel != null)
                {
                    // Puts the current query back into the field when the menu is created again.
                    editText.Text = ViewModel.SearchQuery;
                }
            }


            // The listener is attached only after the text is restored, so filling the field does
            // not echo back into SearchQuery.
            _searchView.SetOnQueryTextListener(this);
        }

        public bool OnQueryTextChange(string newText)
        {
            // Every change writes the full current text; true marks the change as handled.
            if (ViewModel != null)
                ViewModel.SearchQuery = newText;

            return true;
        }

        public bool OnQueryTextSubmit(string query)
        {
            if (ViewModel != null)
                ViewModel.SearchCommand.Execute(query);

            return true;
        }

        #endregion

        #region ActionExpandListener (backbutton triggers this)
        /// <summary>
        /// Any exception from closing is swallowed, and true still lets the collapse proceed.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            try
            {
                ViewModel.Close();
            }
            catch
            {
            }

            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            // True allows the expansion that OnCreateOptionsMenu starts.
            return true;
        }
        #endregion

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // AdjustResize shrinks the window for the keyboard instead of panning it, so the list
            // stays reachable.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // This sets pan mode whatever the mode was before this fragment.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan); //restore normal keyboard
        }
    }
}
