/*
 * A horizontal recycler that keeps category labels readable while scrolling. After every scroll
 * step it walks the visible children. For each category cell whose left edge has passed a 10 dp
 * margin from the screen's left, it slides the label right to stay at that margin, without passing
 * the cell's right end. Other category labels go back to x = 0. Reset smoothly scrolls back to the
 * first item.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using System;
using Xamarin.Forms;

namespace Solvonix.Droid
{
    [global::System.ComponentModel.DesignTimeVisible(true)]
    [global::Android.Runtime.Register("solvonix.droid.StickyHorizontalRecyclerView")]
    public class StickyHorizontalRecyclerView : HorizontalRecyclerView
    {
        public StickyHorizontalRecyclerView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public StickyHorizontalRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public StickyHorizontalRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        private int _currentIndex = 0;


        public void Reset()
        {
            // This scroller aligns the target's left edge with the list's start. Scrolling to
            // position 0 therefore lands fully at the beginning, not just far enough to show it.
            var smoothScroller = new HorizontalSmoothScroller(Android.App.Application.Context);
            smoothScroller.TargetPosition = 0;
            GetLayoutManager().StartSmoothScroll(smoothScroller);
        }

        private class HorizontalSmoothScroller : LinearSmoothScroller
        {
            public HorizontalSmoothScroller(Context context) : base(context)
            {
            }

            protected override int HorizontalSnapPreference => SnapToStart;
        }

        public override void OnScrolled(int dx, int dy)
        {
            base.OnScrolled(dx, dy);

            // Set out label positions
            SetLabels();
        }

        private void SetLabels()
        {
            // Find all the visible recycler view items
            for (var i = 0; i < ChildCount; i++)
            {
                // Get the children and find the labels
                var child = GetChildViewHolder(GetChildAt(i));

                var mvxChild = child as MvxRecyclerViewHolder;

                // Only category cells carry the label being pinned; other view holders are left
                // alone.
                if (!(mvxChild.DataContext is CompleteCareCategoriesCellViewModel))
                    continue;

                var labelView = mvxChild.ItemView.FindViewById<Android.Widget.TextView>(Solvonix.Droid.Resource.Id.categoryLabel);
                var parent = labelView.Parent as Android.Widget.LinearLayout;

                // Meause out label width
                labelView.Measure(0, 0);
                var labelWidth = labelView.MeasuredWidth;

                // Meause out the parnet width
                parent.Measure(0, 0);
                var parentWidth = parent.MeasuredWidth;

                var viewLocation = new int[2];
                // Screen coordinates, so the checks below compare against the physical left edge
                // of the display.
                parent.GetLocationOnScreen(viewLocation);
                var position1 = viewLocation[0];
                var position2 = position1 + parentWidth;

                var padding = DpToPx(10, MainApplication.AppContext);

                // Check if it's on first postion
                if (position1 - padding <= 0)
                {
                    // Get x position of textview
                    var x = padding - position1;

                    // The label would overrun the cell's right end. Example: the same cell at x =
                    // -250 ends at 50, and 30 ≤ 80, so x = 300 - 80 = 220 pins it to the cell's
                    // end.
                    if (position2 - padding <= labelWidth)
                    {
                        // Get thlabele x position for the last child
                        x = parentWidth - labelWidth;
                    }

                    labelView.SetX(x);
                }

                // Reset position
                else if (position1 - padding > 0)
                {
                    // The cell is fully past the margin, so the label returns to its default
                    // place.
                    labelView.SetX(0);
                }
            }
        }

        private int DpToPx(float dp, Context context) {

            int number = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip,
                     dp, context.Resources.DisplayMetrics);
           
            return number;
        }




    }
}
