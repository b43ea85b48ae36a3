/*
 * A WebView that pauses itself whenever its own visibility event reports Invisible or Gone and
 * resumes on any other state.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Java.Interop;
using Solvonix.Core;
using static Android.Webkit.WebView;

namespace Solvonix.Droid
{
    public class SuspendableWebView : WebView
    {
        public SuspendableWebView(Context context) : base(context) { }
        public SuspendableWebView(Context context, Android.Util.IAttributeSet attributeSet) : base(context, attributeSet) { }


        protected override void OnVisibilityChanged(Android.Views.View changedView, [GeneratedEnum] ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            if (visibility == ViewStates.Invisible || visibility == ViewStates.Gone)
            {
                // OnPause and OnResume are the WebView's own calls, so hidden pages stop their
                // processing until the view is visible again.
                OnPause();
            }
            else
            {
                OnResume();
            }
        }

        public override void PostVisualStateCallback(long requestId, VisualStateCallback callback)
        {
            base.PostVisualStateCallback(requestId, callback);
        }
    }
}
