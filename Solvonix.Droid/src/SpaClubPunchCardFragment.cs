/*
 * Shows a spa club punch card as a grid of cells bound to SpaClubPunchCardViewModel, together with
 * enrollment, appointment, previous-award and contact-entry views. OnCreateView first looks up the
 * child views through InitProperties. It then hands the view model two commands that show or hide
 * tooltips here, adds the spacing decoration and touch listener, and applies the bindings.
 * SpaClubRecyclerAdapter tells SpaClubLayoutManager how many items exist so its span lookup can
 * give the last item a full row, and PunchDecoration insets the other cells by sizes scaled from a
 * 360-wide design. Only one tooltip is open at a time, held in CurrentToolTipView, and a layout
 * listener on the previous-awards view adds a bottom margin to the swipe-to-refresh area.
 */
#nullable disable

using System;
using System.Collections;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Com.Tomergoldst.Tooltips;
using Android.Content;
using Solvonix.Core;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using Android.Text;
using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Commands;
using MvvmCross.DroidX;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class SpaClubPunchCardFragment : BaseRecyclerViewFragment<SpaClubPunchCardViewModel>,
        RecyclerView.IOnItemTouchListener
    {
        /// <summary>
        /// Span count of the grid; SpaClubSpanSizeLookup uses it as the full-row span and one less
        /// (1) as the span of an ordinary cell.
        /// </summary>
        private const int TotalColumns = 2;

        protected RecyclerView.LayoutManager LayoutManager { get; private set; }

        protected IMvxRecyclerAdapter RecyclerAdapter { get; private set; }

        public RelativeLayout SpaClubPunchView { get; set; }

        public RelativeLayout SpaClubNameAndNumberView { get; set; }

        public LinearLayout EnrollmentOverlay { get; set; }

        public FontTextView ScheduleAppointmentTextView { get; set; }

        public Button ScheduleAppointmentBtn { get; set; }

        public LinearLayout EnrollmentView { get; set; }

        public ImageView EnrollmentLockImage { get; set; }

        public FontTextView PreviousAwardsText { get; set; }

        public LinearLayout PreviousAwardsView { get; set; }
        public MvxFrameControl FirstNameInput { get; set; }
        public MvxFrameControl LastNameInput { get; set; }
        public MvxFrameControl PhoneNumberInput { get; set; }

        public Button NameAndNumberSubmitBtn { get; set; }
        public FontTextView NameAndNumberCancelView { get; set; }

        /// <summary>
        /// Null when the base RecyclerView is not a VerticalRecyclerView, because the as cast does
        /// not throw.
        /// </summary>
        public VerticalRecyclerView Recycler
        {
            get
            {
                return this.RecyclerView as VerticalRecyclerView;
            }
        }

        public LinearLayout Header { get; set; }

        public LinearLayout Footer { get; set; }

        protected override int FragmentId => Resource.Layout.fragment_spaclubpunchcard;

        protected override Color RecyclerBackgroundColor => Color.Transparent;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter
        {
            get
            {
                // Each read builds a new adapter and keeps the latest one in RecyclerAdapter; the
                // binding context is what lets cell layouts bind to their item view models.
                return this.RecyclerAdapter = new SpaClubRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            }
        }

        protected override RecyclerView.LayoutManager RecyclerLayoutManager
        {
            get
            {
                // Built with zero items, so the span lookup starts with LastPosition -1 until the
                // adapter sets TotalItems after an items source is assigned.
                this.LayoutManager = new SpaClubLayoutManager(this.Context, TotalColumns, 0);
                return this.LayoutManager;
            }
        }

        protected override bool EnablePullToRefresh => true;
        private MvxCommand _refreshCommand = new MvxCommand(null, null);
        protected override IMvxCommand RefreshCommand
        {
            get
            {
                // Each read returns a new command that first closes any open tooltip without
                // animation and then runs the view model's ReloadCommand.
                return new MvxCommand(
                   () =>
                   {
                       //Dismiss tool tip
                       if (this.CurrentToolTipView != null)
                       {
                           this.TipMgr.Dismiss(this.CurrentToolTipView, false);
                       }

                       this.ViewModel.ReloadCommand.Execute();
                   }, null);
            }
        }

        /// <summary>
        /// Shows and dismisses tooltips inside ToolTipRootView; CurrentToolTipView holds the one it
        /// last showed.
        /// </summary>
        private ToolTipsManager TipMgr { get; set; } = new ToolTipsManager();

        private MvxCommand<SpaClubPunchCardCellViewModel> ShowToolTipCommand { get; set; }

        private MvxCommand<SpaClubPunchCardViewModel> HideToolTipCommand { get; set; }

        /// <summary>
        /// The tooltip now on screen, or null; its Id is set to the adapter position of its cell so
        /// ShowToolTip can tell a repeat tap from a tap on another cell.
        /// </summary>
        private View CurrentToolTipView { get; set; }

        private ViewGroup ToolTipRootView { get; set; }

        /// <summary>
        /// Kept so the GlobalLayout handler is removed from the same observer it was added to,
        /// since a view's ViewTreeObserver is not guaranteed to stay the same across attach cycles.
        /// </summary>
        private ViewTreeObserver LayoutObserver { get; set; }

        /// <summary>
        /// Bound one-way from the view model so ViewTreeObserver_GlobalLayout can read the current
        /// value from the fragment itself.
        /// </summary>
        public bool HasPreviousCoupons { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            //Setup Tool tip root view with on click event to dismiss tooltip
            this.ToolTipRootView = view.FindViewById(Resource.Id.toolTipViewRoot) as ViewGroup;
            // A tap on the root outside the tooltip closes it through HideToolTip.
            this.ToolTipRootView.Click += ToolTipRootView_Click;

            //Command
            ShowToolTipCommand = new MvxCommand<SpaClubPunchCardCellViewModel>((vm) => this.ShowToolTip(vm));
            // The view model only raises these commands; the fragment supplies their bodies, so
            // tooltip display stays in Android code.
            ViewModel.ShowToolTipCommand = ShowToolTipCommand;

            HideToolTipCommand = new MvxCommand<SpaClubPunchCardViewModel>((vm) => this.HideToolTip());
            ViewModel.HideToolTipCommand = HideToolTipCommand;

            int totalWidth = 0;

            if (RecyclerView != null)
            {
                // Width in density-independent pixels: for example 1080 px at density 3.0 gives
                // 360, which PunchDecoration compares with its 360-wide design.
                totalWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density); //Baseline device with = 360
                // Tells RecyclerView that changes to the adapter's contents do not change the
                // RecyclerView's own size, so it can skip relayouts of itself.
                this.RecyclerView.HasFixedSize = true;
                this.RecyclerView.AddItemDecoration(new PunchDecoration(TotalColumns, 33, 16, 0, totalWidth));
                // Registers this fragment as item touch listener so OnInterceptTouchEvent can
                // block cell taps before enrollment.
                this.RecyclerView.AddOnItemTouchListener(this);
            }

            // Must run before the binding set below, because the bindings target the properties it
            // fills.
            this.InitProperties(view);

            var set = this.CreateBindingSet<SpaClubPunchCardFragment, SpaClubPunchCardViewModel>();

            set.Bind(this.EnrollmentView).For(v => v.Visibility).To(vm => vm.EnrollmentViewVisible).WithConversion("Visibility");

            set.Bind(this.EnrollmentOverlay).For(r => r.Visibility).To(vm => vm.EnrollmentViewVisible).WithConversion("Visibility");

            set.Bind(this.EnrollmentLockImage).For(r => r.Visibility).To(vm => vm.EnrollmentViewVisible).WithConversion("Visibility");
            set.Bind(this.EnrollmentLockImage).For("Click").To(vm => vm.EnrollCommand);

            set.Bind(this.SwipeToRefresh).For(r => r.Refreshing).To(vm => vm.IsRefreshing);
            set.Bind(this.SwipeToRefresh).For(r => r.Enabled).To(vm => vm.IsPullToRefreshEnabled);

            set.Bind(this.ScheduleAppointmentBtn).For(r => r.ContentDescription).To(vm => vm.ScheduleApptAccessibilityLabel);
            set.Bind(this.ScheduleAppointmentBtn).For("Click").To(vm => vm.AppointmentCommand);
            set.Bind(this.ScheduleAppointmentTextView).For(r => r.Text).To(vm => vm.ScheduleAppointmentTitleText);

            set.Bind(this.RecyclerView).For(r => r.ItemsSource).To(vm => vm.ListItems);
            set.Bind(this.RecyclerView).For(r => r.ItemClick).To(vm => vm.ItemSelectedCommand);

            set.Bind(this.PreviousAwardsView).For("Click").To(vm => vm.PreviousAwardsCommand);
            set.Bind(this.PreviousAwardsText).For(l => l.Text).To(vm => vm.PreviousAwardsAvailableText);
            set.Bind(this.PreviousAwardsView).For(v => v.Visibility).To(vm => vm.HasPreviousCoupons).WithConversion("Visibility");

            set.Bind(this).For(t => t.HasPreviousCoupons).To(vm => vm.HasPreviousCoupons);

            // Both views follow ContactInfoVisible, the punch view through the InVisibility
            // converter and the entry form through Visibility, so one flag drives both.
            set.Bind(SpaClubPunchView).For(v => v.Visibility).To(vm => vm.ContactInfoVisible).WithConversion("InVisibility");
            set.Bind(SpaClubNameAndNumberView).For(v => v.Visibility).To(vm => vm.ContactInfoVisible).WithConversion("Visibility");
            set.Bind(FirstNameInput).For(e => e.DataContext).To(vm => vm.FirstNameEntry);
            set.Bind(LastNameInput).For(e => e.DataContext).To(vm => vm.LastNameEntry);
            set.Bind(PhoneNumberInput).For(e => e.DataContext).To(vm => vm.PhoneEntry);

            // Cancel is wired as a plain event rather than bound because it must hide the keyboard
            // before running CancelCommand; OnDestroy removes this handler.
            NameAndNumberCancelView.Click += NameAndNumberCancelView_Click;
            set.Bind(NameAndNumberSubmitBtn).For("Click").To(vm => vm.SaveCommand);

            set.Apply();

            return view;
        }

        /// <summary>
        /// Hides the soft keyboard using the window token of the focused view, then runs
        /// CancelCommand only if CanExecute allows it. A null Activity.CurrentFocus or a failed
        /// lookup throws inside the try and is ignored.
        /// </summary>
        private void NameAndNumberCancelView_Click(object sender, EventArgs e)
        {
            try
            {
                InputMethodManager inputManager = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }
            catch
            {
              //Intentional, View Model logic can function without the keyboard dismissing
            }

            if (this.ViewModel.CancelCommand.CanExecute())
            {
                this.ViewModel.CancelCommand.Execute();
            }
        }

        /// <summary>
        /// Returning true while not enrolled makes RecyclerView send the rest of the gesture to
        /// OnTouchEvent, which does nothing, so cells never receive the tap; once enrolled it
        /// returns false and touches pass through.
        /// </summary>
        public bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e)
        {
            //Prevent taps on coupon cells if the user is not enrolled
            return !ViewModel.IsEnrolled;
        }

        /// <summary>
        /// Required by IOnItemTouchListener; nothing here reacts to a child asking to stop
        /// interception.
        /// </summary>
        public void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {

        }

        public void OnTouchEvent(RecyclerView rv, MotionEvent e)
        {
        }

        public override void OnResume()
        {
            base.OnResume();

            //This must be called to allow for pull to refresh after custom pull to refresh configuration has nullified it
            ConfigSwipeToRefresh(this.View);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // AdjustResize shrinks the window when the soft keyboard opens, keeping the name and
            // phone inputs in view; OnDestroy sets the shared activity window back to AdjustPan.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Removes each handler the fragment added, so the views stop calling into a destroyed
            // fragment.
            this.ToolTipRootView.Click -= ToolTipRootView_Click;
            NameAndNumberCancelView.Click -= NameAndNumberCancelView_Click;
            // This detaches the handlers attached in InitProperties.
            this.PreviousAwardsView.ViewAttachedToWindow -= PreviousAwardsView_ViewAttachedToWindow;
            this.PreviousAwardsView.ViewDetachedFromWindow -= PreviousAwardsView_ViewDetachedFromWindow;
            // Called directly with null arguments, which the handler ignores, to drop the
            // GlobalLayout subscription even when the view was never detached.
            this.PreviousAwardsView_ViewDetachedFromWindow(null, null);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        private void ToolTipRootView_Click(object sender, EventArgs e)
        {
            this.HideToolTip();
        }

        /// <summary>
        /// Dismisses with animation and clears CurrentToolTipView; with no tooltip open it does
        /// nothing.
        /// </summary>
        private void HideToolTip()
        {
            if (this.CurrentToolTipView != null)
            {
                this.TipMgr.Dismiss(this.CurrentToolTipView, true);
                this.CurrentToolTipView = null;
            }
        }

        #region View Setup

        /// <summary>
        /// Looks up each child view by id in the inflated layout; a missing id or a view of another
        /// type leaves the property null. It also subscribes the attach and detach handlers that
        /// add and remove the GlobalLayout listener.
        /// </summary>
        public void InitProperties(View view)
        {
            EnrollmentOverlay = view.FindViewById(Resource.Id.enrollmentOverlay) as LinearLayout;
            ScheduleAppointmentTextView = view.FindViewById(Resource.Id.scheduleApptTextView) as FontTextView;
            ScheduleAppointmentBtn = view.FindViewById(Resource.Id.scheduleApptBtn) as Button;
            EnrollmentView = view.FindViewById(Resource.Id.enrollmentView) as LinearLayout;
            EnrollmentLockImage = view.FindViewById(Resource.Id.spaClubLockImage) as ImageView;
            PreviousAwardsView = view.FindViewById(Resource.Id.spaClubPreviousAwardsView) as LinearLayout;
            PreviousAwardsText = view.FindViewById(Resource.Id.previousAwardDescriptionText) as FontTextView;
            SpaClubPunchView = view.FindViewById(Resource.Id.spaClubPunchView) as RelativeLayout;
            SpaClubNameAndNumberView = view.FindViewById(Resource.Id.spaClubNameAndNumberView) as RelativeLayout;
            FirstNameInput = view.FindViewById(Resource.Id.enrollingFirstNameInput) as MvxFrameControl;
            LastNameInput = view.FindViewById(Resource.Id.enrollingLastNameInput) as MvxFrameControl;
            PhoneNumberInput = view.FindViewById(Resource.Id.enrollingPhoneNumInput) as MvxFrameControl;
            NameAndNumberSubmitBtn = view.FindViewById(Resource.Id.enrollingSaveBtn) as Button;
            NameAndNumberCancelView = view.FindViewById(Resource.Id.enrollingCancelView) as FontTextView;
            this.PreviousAwardsView.ViewAttachedToWindow += PreviousAwardsView_ViewAttachedToWindow;
            this.PreviousAwardsView.ViewDetachedFromWindow += PreviousAwardsView_ViewDetachedFromWindow;
        }

        /// <summary>
        /// Every attach subscribes GlobalLayout on the observer current at that moment, and the
        /// detach handler removes it, so subscriptions do not pile up across attach cycles.
        /// </summary>
        private void PreviousAwardsView_ViewAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
        {
            this.LayoutObserver = this.PreviousAwardsView.ViewTreeObserver;
            this.LayoutObserver.GlobalLayout += ViewTreeObserver_GlobalLayout;
        }

        private void PreviousAwardsView_ViewDetachedFromWindow(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            // Android throws when a listener is removed from a ViewTreeObserver that is no longer
            // alive, so removal only happens on a live one; the reference is cleared either way.
            if (this.LayoutObserver != null && this.LayoutObserver.IsAlive)
            {
                this.LayoutObserver.GlobalLayout -= ViewTreeObserver_GlobalLayout;
            }
            this.LayoutObserver = null;
        }
        // hacking swip view to end earlier
        private void ViewTreeObserver_GlobalLayout(object sender, EventArgs e)
        {
            //This fragment resizes dynamically after loading/re-loading
            //This is a terrible way to do this but it is done only once and prevents any issues with swipe to refresh during loading
            if (HasPreviousCoupons && PreviousAwardsView.IsDirty)
            {       
                // The cast expects SwipeToRefresh to sit in a RelativeLayout; the bottom margin
                // equal to the awards view height shortens the swipe area by that height, and
                // reassigning LayoutParameters applies it.
                var layout = SwipeToRefresh.LayoutParameters as RelativeLayout.LayoutParams;
                layout.BottomMargin = PreviousAwardsView.Height;
                SwipeToRefresh.LayoutParameters = layout;
            }
        }
        #endregion
        #region Tooltip Methods

        /// <summary>
        /// Does nothing while a refresh runs. The cell's holder is found at adapter position
        /// ItemIndex + 1, so ItemIndex 3 uses position 4 and the tooltip gets Id 4. A second tap on
        /// the same cell only closes its tooltip; a tap on another cell closes the old one and
        /// opens a new one.
        /// </summary>
        private void ShowToolTip(SpaClubPunchCardCellViewModel obj)
        {
            if (!SwipeToRefresh.Refreshing) //Don't show ToolTip when refreshing
            {
                //Find the holder of the event raising view
                var layoutManager = this.RecyclerView.GetLayoutManager() as GridLayoutManager;

                //Question icon's relative index
                var index = obj.ItemIndex;
                var viewId = index + 1; //Question icon is one index above the actual spacity cell

                var holder = this.RecyclerView.FindViewHolderForAdapterPosition(viewId);

                if (this.CurrentToolTipView != null && this.CurrentToolTipView.Id == viewId)
                {
                    TipMgr.Dismiss(this.CurrentToolTipView, true);
                    this.CurrentToolTipView = null;
                    return;  //Same grid location tap, tip should be dismissed, return
                }
                else if (this.CurrentToolTipView != null) //The user tapped a location different than the currently shown tip
                {
                    this.TipMgr.Dismiss(this.CurrentToolTipView, true);
                    this.CurrentToolTipView = null;
                }                                    

                var tip = this.CreateToolTip(holder, obj.ToolTipText);
                this.CurrentToolTipView = TipMgr.Show(tip);
                this.CurrentToolTipView.Id = viewId;
            }
        }

        #endregion

        /// <summary>
        /// Anchors the tooltip to the holder's item view and draws it inside ToolTipRootView,
        /// centred, with an arrow, white 14-size text and the spa club background colour.
        /// </summary>
        public ToolTip CreateToolTip(RecyclerView.ViewHolder holder, string toolTipText)
        {
            ToolTip result = null;

            var holderView = holder.ItemView;
            var displayGroup = this.ToolTipRootView;
            var text = new SpannableString(toolTipText);

            var builder = new ToolTip.Builder(MainApplication.AppContext, holderView, displayGroup, text, 0);

            //Calculate offset y to center tooltip vertically on the view - 15 is from Android ToolTip implmentation to fit bg in view.
            int offsetY = (holderView.Height / 2) - 15;

            // offsetY moves the tip down by half the anchor height less 15: a 200-pixel cell gives
            // 100 - 15 = 85.
            builder.SetAlign(ToolTip.AlignCenter)
                   .SetBackgroundColor(ColorExtensions.ToUIColor(Solvonix.Core.Colors.SpaClubToolTipBg)) //Android SDK overrides the bg when resource is truthy.                         
                   .SetTextSize(14)
                   .SetTextColor(Color.White)
                   .WithArrow(true)
                   .SetOffsetY(offsetY)
                   .SetGravity(ToolTip.AlignCenter); //Tip is center aligned under an image, not above text.

            //Creation via methods for chaining is not working
            result = builder.Build();
            // Disposing the builder releases its Java peer handle after Build has produced the
            // tip; the returned ToolTip is a separate object.
            builder.Dispose();

            return result;
        }

        /// <summary>
        /// Adapter with stable ids taken from each cell's ItemIndex. It also keeps
        /// SpaClubLayoutManager's item count in step with the bound list.
        /// </summary>
        private class SpaClubRecyclerAdapter : MvxRecyclerAdapter
        {
            public SpaClubRecyclerAdapter(IMvxAndroidBindingContext context) : base(context)
            {
                // Stable ids let RecyclerView match old and new item views by GetItemId when the
                // list reloads.
                this.HasStableIds = true;
            }

            private RecyclerView SpaClubRecycler { get; set; }

            public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
                base.OnAttachedToRecyclerView(recyclerView);
                // Kept so SetItemsSource can reach the layout manager; before attachment it is
                // null and the count update is skipped.
                this.SpaClubRecycler = recyclerView;
            }

            protected override void SetItemsSource(IEnumerable value)
            {
                base.SetItemsSource(value);

                if (this.SpaClubRecycler != null)
                {
                    //Weird Xamarin bug where calling the : operator on ItemCouunt cast to an object
                    var lc = this.SpaClubRecycler.GetLayoutManager() as SpaClubLayoutManager;
                    // After each new items source the lookup's LastPosition becomes ItemCount - 1,
                    // so the last item spans the full row; the cast expects the attached recycler
                    // to use SpaClubLayoutManager.
                    lc.TotalItems = this.ItemCount;
                }
            }

            public override long GetItemId(int position)
            {
                var item = GetItem(position) as BaseCellViewModel;
                // Items that are null or not BaseCellViewModel report id -1.
                return item?.ItemIndex ?? -1;
            }
        }

        /// <summary>
        /// Grid whose span lookup gives the first and last positions a whole row and every other
        /// position one column.
        /// </summary>
        private class SpaClubLayoutManager : GridLayoutManager
        {
            private int _TotalItems;

            public int TotalItems
            {
                get
                {
                    return this._TotalItems;
                }
                set
                {
                    this._TotalItems = value;

                    // Lookup is still null when the constructor sets TotalItems, which is why the
                    // constructor passes the count to the lookup directly.
                    if (this.Lookup != null)
                    {
                        this.Lookup.LastPosition = (this._TotalItems) - 1;
                    }
                }
            }

            public SpaClubSpanSizeLookup Lookup { get; set; }

            public SpaClubLayoutManager(Context context, int spanCount, int totalItems) : base(context, spanCount)
            {
                TotalItems = totalItems;

                // FullSpan is the span count (2) and DefaultSpan one less (1).
                Lookup = new SpaClubSpanSizeLookup(this.SpanCount, this.SpanCount - 1, this.TotalItems);
                SetSpanSizeLookup(Lookup);
            }

            public class SpaClubSpanSizeLookup : GridLayoutManager.SpanSizeLookup
            {
                public int DefaultSpan { get; set; }

                public int LastPosition { get; set; }

                public int FullSpan { get; set; }

                /// <summary>
                /// Constructor used when Android hands back a Java-side instance of this lookup; it
                /// leaves every property at zero.
                /// </summary>
                public SpaClubSpanSizeLookup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                public SpaClubSpanSizeLookup(int fullSpan, int defaultSpan, int totalItems)
                {
                    this.FullSpan = fullSpan;
                    this.DefaultSpan = defaultSpan;
                    this.LastPosition = (totalItems - 1);
                }

                /// <summary>
                /// With 8 items LastPosition is 7: positions 0 and 7 return 2 and take a full row,
                /// and positions 1 to 6 return 1 and form three rows of two. With no items
                /// LastPosition is -1 and only position 0 gets the full span.
                /// </summary>
                public override int GetSpanSize(int position)
                {
                    int result = this.DefaultSpan;

                    if (position == 0 || position == this.LastPosition)
                    {
                        result = this.FullSpan;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Sets the space around each item after the first, using sizes scaled from a 360-wide
        /// design with 96-wide images per column.
        /// </summary>
        private class PunchDecoration : RecyclerView.ItemDecoration
        {
            private const int _designWidth = 360;
            private const int _imageWidth = 96;

            private int _columnCount;

            private int _left;
            private int _right;
            private int _top;
            private int _bottom;
            private int _evenRight;
            private int _evenLeft;
            private int _oddRight;
            private int _oddLeft;
            private int _actaulWidth;

            public PunchDecoration()
            {
            }

            public PunchDecoration(int cols, int colSpacing, int rowSpacing, int top, int actualWdith)
            {
                // scaleFactor turns design sizes into sizes for this width. At width 360 it is 1:
                // padding 33, hSpace 360 - 192 - 33 = 135, large sides 67, small sides 16, and 16
                // below. At width 411 it is about 0.876: padding 37, images 219, hSpace 155,
                // giving 77, 18 and 18 below.
                var scaleFactor = (double)_designWidth / actualWdith;
                var scaledHoriztonalPadding = (int)((double)colSpacing / scaleFactor);
                var scaledImageWidth = (int)((double)_imageWidth / scaleFactor);
                var hSpace = actualWdith - (int)(((cols * _imageWidth) / scaleFactor)) - scaledHoriztonalPadding;

                // Each large side gets an equal share of hSpace per column, and each small side an
                // equal share of the scaled column padding.
                _evenLeft = _oddRight = hSpace / cols;
                _evenRight = _oddLeft = scaledHoriztonalPadding / cols;

                _top = 0;
                _bottom = (int)((double)rowSpacing / scaleFactor);
            }

            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                // Returns -1 for a view with no adapter position, which the range check leaves
                // with zero offsets, as it does the first item.
                var positionInAdapter = parent.GetChildAdapterPosition(view);
                var totalCount = ((SpaClubRecyclerAdapter)parent.GetAdapter()).ItemCount;

                outRect.Left = 0;
                outRect.Right = 0;
                outRect.Top = 0;
                outRect.Bottom = 0;

                if (positionInAdapter > 0 && positionInAdapter < totalCount)
                {
                    // Parity is taken on the position plus one: adapter position 1 counts as even
                    // and gets the large left inset, and adapter position 2 counts as odd and gets
                    // the large right inset.
                    var position = positionInAdapter + 1;

                    var isEven = position % 2 == 0;

                    outRect.Top = _top;
                    outRect.Bottom = _bottom;

                    if (isEven)
                    {
                        outRect.Left = _evenLeft;
                        outRect.Right = _evenRight;
                    }
                    else
                    {
                        outRect.Left = _oddLeft;
                        outRect.Right = _oddRight;
                    }
                }
            }
        }
    }
}
