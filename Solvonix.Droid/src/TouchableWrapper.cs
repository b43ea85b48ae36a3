/*
 * A FrameLayout that watches touches passing to its children to keep a MapTouched flag. The flag
 * is set on every touch down and cleared on lift only when the press lasted longer than a second.
 * The event is always passed on unchanged.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace Solvonix.Droid
{
    public class TouchableWrapper : FrameLayout
    {
        private const int SCROLL_TIME = 1000;

        public bool MapTouched { get; set; }

        DateTime lastTouched = DateTime.MinValue;

        public TouchableWrapper(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TouchableWrapper(Context context) : base(context)
        {
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Records when the press began so the lift can measure how long it lasted.
                    lastTouched = DateTime.UtcNow;
                    MapTouched = true;
                    break;
                case MotionEventActions.Up:
                    var current = DateTime.UtcNow;
                    var diff = (current - lastTouched).TotalMilliseconds;

                    // Example: down at 0 ms and up at 1500 ms clears the flag; up at 400 ms leaves
                    // it set.
                    if (diff > SCROLL_TIME)
                    {
                        MapTouched = false;
                    }

                    break;
            }

            return base.DispatchTouchEvent(e);
        }
    }
}
