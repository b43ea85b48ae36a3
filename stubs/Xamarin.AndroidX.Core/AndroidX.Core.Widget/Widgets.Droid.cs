// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.Widget
{
	public partial class NestedScrollView : Android.Widget.FrameLayout
	{
		public NestedScrollView (Context? context) : base (context) { }
		public NestedScrollView (Context? context, Android.Util.IAttributeSet? attrs) : base (context, attrs) { }
		public NestedScrollView (Context? context, Android.Util.IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected NestedScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		public bool FullScroll (int direction) => true;
	}

	public partial class ContentLoadingProgressBar : Android.Widget.ProgressBar
	{
		public ContentLoadingProgressBar (Context context) : base (context) { }
		public ContentLoadingProgressBar (Context context, Android.Util.IAttributeSet? attrs) : base (context, attrs) { }
		protected ContentLoadingProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public void Show () => Visibility = ViewStates.Visible;
		public void Hide () => Visibility = ViewStates.Gone;
	}

	public sealed partial class TextViewCompat : Java.Lang.Object
	{
		public static void SetTextAppearance (Android.Widget.TextView textView, int resId) { }
	}
}
