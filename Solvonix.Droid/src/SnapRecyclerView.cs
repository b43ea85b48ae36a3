using System;
using System.ComponentModel;
using System.Timers;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Solvonix.Droid {
    /// <summary>
    /// Snapping carousel with a page indicator that moves at most one page per fling. Its page is
    /// kept only in memory, not saved.
    /// </summary>
    [DesignTimeVisible (true)]
	[Register("solvonix.droid.SnapRecyclerView")]
    public class SnapRecyclerView : HorizontalRecyclerView {
        SnapRecyclerView.ViewPagerBehaviorHelper _helper;

        /// <summary>
        /// Reads 0 until Setup has created the helper.
        /// </summary>
        public int CurrentPosition => _helper?.CurrentPosition ?? 0;

        public int InitialIndex;

        public SnapRecyclerView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {

        }

        public SnapRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) {
        }

        public SnapRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
        }

        protected override void Setup() {
            base.Setup();
            _helper = new SnapRecyclerView.ViewPagerBehaviorHelper();

            _helper.AttachToRecyclerView(this);
            // The indicator is drawn as a decoration over the items.
            AddItemDecoration(new LinePagerIndicatorDecoration());
        }

        bool changing;

        /// <summary>
        /// This a hack since the regular SnapHepler doesnt give you a callback to snap to page callback after the position has changed
        /// and PerformClick is untrustworthy 
        /// We also do this because we have predicted a snap position before the snap actually happens then
        /// we need to restore to our predicted snap position
        /// When Touch Up event happens it does a fling - HandleTouchUp which moves the recycler view      
        /// The below gets the fling results and stores it
        /// 
        /// Credits to Stack Overflow  - https://stackoverflow.com/questions/33092710/snaphelper-in-androidsupport-v7-widget/38059307#38059307
        /// </summary>
        /// <param name="state"></param>
        public override void OnScrollStateChanged(int state) {

            base.OnScrollStateChanged(state);
            if (state == 0) {
                // ScrollToPosition below can raise another state change; this flag stops it from
                // re-entering.
                if (changing) {
                    return;
                }
                changing = true;

                var snapView = _helper.FindSnapView(GetLayoutManager());

                if (snapView != null) {
                    var position = GetLayoutManager().GetPosition(snapView);

                    if (position != _helper.CurrentPosition) {
                        // Stop to center list
                        var orientation = _helper.CurrentPosition > position ? -1 : 1;
                        // Called for its effect: it clamps the snap to one page from
                        // CurrentPosition and stores the result there.
                        _helper.FindTargetSnapPosition(GetLayoutManager(), orientation, 0);
                    }

                    // Example: the helper is at 2 and a fling lands on 5. The call above moves the
                    // helper to 3, and OnPositionChanged scrolls back to 3.
                    OnPositionChanged(position);
                }
                changing = false;
            }
        }

        /// <summary>
        /// Scrolls to the helper's page when it differs from position, or always when forceScroll
        /// is true.
        /// </summary>
        public void OnPositionChanged(int position, Boolean forceScroll = false) {

            var finalPosition = position;

            if (_helper.CurrentPosition != position || forceScroll == true) {
                finalPosition = _helper.CurrentPosition;
                ScrollToPosition(finalPosition);
            }
        }
        internal void SavePosition() {
        }

        /// <summary>
        /// this a hack since the regular SnapHepler doesnt give you a callback to snap after the position has changed
        /// <see cref="HorizontalRecyclerView.HandleTouchUp"/> does a position updated on Touch up event before fling
        /// this means the viewpager snap animation will not center correctly so this customer subclasses our current position allowing only a 
        /// maximum of 1 position movement then we store our new position override    
        /// Credits to Stack Overflow  - https://stackoverflow.com/questions/33092710/snaphelper-in-androidsupport-v7-widget/38059307#38059307
        /// </summary>
        private class ViewPagerBehaviorHelper : LinearSnapHelper {
            public int CurrentPosition { get; set; }

            public override int FindTargetSnapPosition(
            RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY) {
                var snapView = FindSnapView(layoutManager);
                // With no items there is no snap view, so -1 is returned and CurrentPosition is
                // unchanged.
                if (snapView == null) return -1;

                var position = layoutManager.GetPosition(snapView);

                // Velocities are ignored; only the view nearest the snap point counts, limited to
                // one page either side.
                if (position > CurrentPosition + 1) position = CurrentPosition + 1;
                if (position < CurrentPosition - 1) position = CurrentPosition - 1;

                // maxPosition is the lower bound and minPosition the upper bound.
                var maxPosition = 0;
                var minPosition = layoutManager.ItemCount - 1;

                // Don't allow snap position to be less than the first page or more than last page
                var resultPosition = Math.Min(minPosition, Math.Max(position, maxPosition));

                CurrentPosition = resultPosition;

                return resultPosition;
            }
        }
    }
}
