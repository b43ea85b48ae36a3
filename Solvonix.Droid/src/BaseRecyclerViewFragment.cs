/*
 * Base for list screens built on an MvxRecyclerView, optionally inside a swipe-to-refresh layout.
 * OnCreateView inflates the layout chosen by FragmentId from EnablePullToRefresh, then attaches
 * the subclass adapter with an ItemTemplateSelector. It also sets a layout manager, binds the
 * root's content description, applies the background colour and wires RefreshCommand. The default
 * layout manager stops the list from scrolling itself toward focused children. The added scroll
 * listener hides the soft keyboard once scrolling stops and pauses image loading during a fling.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using FFImageLoading;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Solvonix.Core;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using static AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager;

namespace Solvonix.Droid
{
    /// <summary>
    /// Typed access to the inherited view model; the cast throws when the view model is of another
    /// type.
    /// </summary>
    public abstract class BaseRecyclerViewFragment<TViewModel> : BaseRecyclerViewFragment
        where TViewModel : BaseViewModel, MvvmCross.ViewModels.IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public abstract class BaseRecyclerViewFragment : BaseFragment
    {
        /// <summary>
        /// Both RequestChildRectangleOnScreen overloads return false, so the list does not scroll
        /// itself to bring a child that requests it, such as a focused input, into view.
        /// </summary>
        private class KeyboardLinearLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
        {
            public KeyboardLinearLayoutManager(Context c) : base(c)
            {

            }

            public override bool RequestChildRectangleOnScreen(AndroidX.RecyclerView.Widget.RecyclerView parent, View child, Rect rect, bool immediate)
            {
                return false;
            }

            public override bool RequestChildRectangleOnScreen(AndroidX.RecyclerView.Widget.RecyclerView parent, View child, Rect rect, bool immediate, bool focusedChildVisible)
            {
                return false;
            }
        }

        private class KeyboardHandlingScrollListener : AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener
        {
            private View _view;

            private readonly Context _activity;

            private readonly MvxRecyclerAdapter _adapter;

            public KeyboardHandlingScrollListener(View view, Context acivity, MvxRecyclerAdapter adapter)
            {
                _view = view;

                _activity = acivity;
            }

            public override void OnScrollStateChanged(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, int newState)
            {
                base.OnScrollStateChanged(recyclerView, newState);

                // When scrolling settles to idle, the keyboard is hidden for the window that holds
                // the fragment's root view.
                if (newState == (int)Android.Widget.ScrollState.Idle)
                {
                    var inputMethodManager =
                        (InputMethodManager)_activity.GetSystemService(Context.InputMethodService);

                    inputMethodManager.HideSoftInputFromWindow(_view.WindowToken, 0);
                }

                // Image loading is paused only while flinging. Any other state, idle or dragging,
                // resumes it.
                var scrollState = (Android.Widget.ScrollState)newState;
                if (scrollState == Android.Widget.ScrollState.Fling)
                {
                    ImageService.Instance.SetPauseWork(true);
                }
                else
                {
                    ImageService.Instance.SetPauseWork(false);
                }
            }
        }

        /// <summary>
        /// Read in OnCreateView, where it gets an ItemTemplateSelector before it is attached to the
        /// list.
        /// </summary>
        protected abstract IMvxRecyclerAdapter RecyclerViewAdapter { get; }

        /// <summary>
        /// Also assigned explicitly in OnCreateView; the swipe layout field is likewise reassigned
        /// in ConfigSwipeToRefresh.
        /// </summary>
        [InjectView(Resource.Id.recyclerView)]
        protected MvxRecyclerView RecyclerView;

        [InjectView(Resource.Id.swipeToRefresh)]
        MvxSwipeRefreshLayout _ptrLayout;

        protected MvxSwipeRefreshLayout SwipeToRefresh
        {
            get { return _ptrLayout; }
        }

        /// <summary>
        /// Returning null selects the keyboard-aware KeyboardLinearLayoutManager together with its
        /// scroll listener.
        /// </summary>
        protected virtual LayoutManager RecyclerLayoutManager { get { return null; } }

        protected virtual Color RecyclerBackgroundColor
        {
            get
            {

                if (EnablePullToRefresh)
                {
                    return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.app_lightwhite));
                }
                else
                {
                    return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.app_lightwhite));
                }
            }
        }
        /// <summary>
        /// Chooses the inflated layout in FragmentId and, together with RefreshCommand, decides
        /// whether refresh is wired.
        /// </summary>
        protected abstract bool EnablePullToRefresh { get; }

        /// <summary>
        /// When null, the swipe layout is not given a command even if pull-to-refresh is enabled.
        /// </summary>
        protected virtual IMvxCommand RefreshCommand { get { return null; } }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);
            // The 'as' cast yields null when the view is missing or of another type, and all
            // recycler setup below is then skipped.
            RecyclerView = v.FindViewById(Resource.Id.recyclerView) as VerticalRecyclerView;
            if (RecyclerView != null)
            {
                var adapter = RecyclerViewAdapter;
                adapter.ItemTemplateSelector = new ItemTemplateSelector();
                RecyclerView.Adapter = adapter;
                // A subclass layout manager replaces the keyboard-aware default.
                if (RecyclerLayoutManager != null)
                    RecyclerView.SetLayoutManager(RecyclerLayoutManager);
                else
                {
                    RecyclerView.SetLayoutManager(new KeyboardLinearLayoutManager(Context));
                    RecyclerView.AddOnScrollListener(new KeyboardHandlingScrollListener(v, Activity, RecyclerViewAdapter as MvxRecyclerAdapter));

                }

                // The list is hidden from accessibility services; the root view instead gets a
                // content description bound to the view model's ViewModelName.
                RecyclerView.ImportantForAccessibility = ImportantForAccessibility.No;

                //Accessibility stuff
                this.CreateBinding(v).For(t => t.ContentDescription).To<BaseViewModel>(vm => vm.ViewModelName).Apply();
                RecyclerView.AddOnScrollListener(new KeyboardHandlingScrollListener(v, Activity, RecyclerViewAdapter as MvxRecyclerAdapter));

                RecyclerView.SetBackgroundColor(RecyclerBackgroundColor);

            }

            // Refresh is wired only when both conditions hold; otherwise the swipe layout keeps no
            // command.
            if (EnablePullToRefresh && RefreshCommand != null)
                ConfigSwipeToRefresh(v);

            return v;
        }

        /// <summary>
        /// The pull-to-refresh layout is used when EnablePullToRefresh is true; otherwise the plain
        /// recycler layout is used.
        /// </summary>
        protected override int FragmentId
        {
            get
            {
                return EnablePullToRefresh ? Resource.Layout.fragment_pull_to_refresh : Resource.Layout.fragment_recyclerview;
            }
        }

        /// <summary>
        /// Looks the swipe layout up again from the given view. If it is missing, nothing is
        /// assigned.
        /// </summary>
        public void ConfigSwipeToRefresh(View view)
        {
            _ptrLayout = view.FindViewById(Resource.Id.swipeToRefresh) as MvxSwipeRefreshLayout;

            if (_ptrLayout != null)
                _ptrLayout.RefreshCommand = RefreshCommand;
        }
    }
}
