/*
 * Shows a view model's assets in a horizontal, snapping recycler with a page indicator container,
 * and keeps the displayed page in step with the view model's InitialIndex. OnCreateView builds the
 * adapter and layout manager, then binds InitialIndex, so each change of that property calls
 * JumpToPage, which scrolls the layout manager and passes the new position to the recycler. The
 * recycler itself is hidden from accessibility, while the root view's content description is bound
 * to the view model's name.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(false)]
    public class AssetViewerFragment : BaseFragment<AssetViewerViewModel>
    {
        private SnapRecyclerView _recyclerView;

        private HorizontalLinearLayoutManager _layoutManager;

        private int _initialIndex = 0;

        /// <summary>
        /// Every assignment moves the viewer to the given page, so OnCreateView must have assigned
        /// the recycler and layout manager before the first one.
        /// </summary>
        public int InitialIndex
        {
            get
            {
                return _initialIndex;
            }
            set
            {
                _initialIndex = value;
                JumpToPage();
            }
        }

        protected override int FragmentId => Resource.Layout.AssetViewerFragment;

        public override bool ShowToolBar => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            _recyclerView = view.FindViewById<SnapRecyclerView>(Resource.Id.recyclerView);
            var indicatorContainer = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.indicatorContainer);
            var adapter = new AssetAdapter(_recyclerView, indicatorContainer, (MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
            _layoutManager = new HorizontalLinearLayoutManager(Context);
            adapter.ItemTemplateSelector = new ItemTemplateSelector();
            _recyclerView.Adapter = adapter;
            _recyclerView.SetLayoutManager(_layoutManager);
            _recyclerView.ImportantForAccessibility = ImportantForAccessibility.No;

            var set = this.CreateBinding(view)
                .For(t => t.ContentDescription)
                .To((BaseViewModel vm) => vm.ViewModelName);

            set.Apply();

            // This binding is applied last, after the recycler, layout manager and adapter are in
            // place, because applying it can set InitialIndex right away and so run JumpToPage.
            var initialIndexBinding = this.CreateBinding(this)
                .For(p => p.InitialIndex)
                .To((AssetViewerViewModel vm) => vm.InitialIndex);

            initialIndexBinding.Apply();

            return view;
        }

        private void JumpToPage()
        {
            // Scrolls without animation, then gives the recycler the same index both as its
            // InitialIndex and as a position change.
            _layoutManager.ScrollToPosition(_initialIndex);
            _recyclerView.InitialIndex = _initialIndex;
            _recyclerView.OnPositionChanged(_initialIndex, false);
        }
    }

    public class AssetAdapter : MvxRecyclerAdapter
    {
        private SnapRecyclerView _recyclerView;

        private Android.Widget.LinearLayout _indicatorContainer;

        public AssetAdapter(SnapRecyclerView recyclerView, Android.Widget.LinearLayout indicatorContainer, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            _recyclerView = recyclerView;
            _indicatorContainer = indicatorContainer;
        }
    }
}
