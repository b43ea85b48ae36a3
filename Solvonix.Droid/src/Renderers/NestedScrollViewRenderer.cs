/*
 * Makes a Forms scroll view take part in Android nested scrolling by feeding its touches to a
 * gesture detector that starts, forwards and stops nested scroll passes.
 */
using Android.Content;
using Android.Views;
using AndroidX.Core.View;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid.Renderers
{
    public class NestedScrollViewRenderer : ScrollViewRenderer, GestureDetector.IOnGestureListener
    {
        GestureDetectorCompat _gestureDetector;

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                NestedScrollingEnabled = true;
                _gestureDetector = new GestureDetectorCompat(Context, this);
            }
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            // Every gesture callback here returns false, so a finger lift is reported as unhandled
            // and ends the nested scroll.
            if (!_gestureDetector.OnTouchEvent(ev) && ev.Action == MotionEventActions.Up)
            {
                StopNestedScroll();
            }

            // The base view still gets every event, so normal scrolling keeps working alongside
            // the nested dispatch.
            return base.OnTouchEvent(ev);
        }

        public bool OnDown(MotionEvent e)
        {
            StartNestedScroll(ScrollAxis.Vertical | ScrollAxis.Horizontal);
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // Scroll distances are cut to whole pixels and offered to the nested parent first; the
            // following call reports no consumed or unconsumed distance.
            DispatchNestedPreScroll((int)distanceX, (int)distanceY, null, null);
            DispatchNestedScroll(0, 0, 0, 0, null);
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }
    }
}
