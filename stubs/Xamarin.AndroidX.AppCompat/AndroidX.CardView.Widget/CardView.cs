// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.CardView.Widget
{
	public partial class CardView : Android.Widget.FrameLayout
	{
		public CardView (Context context) : base (context) { }
		public CardView (Context context, IAttributeSet? attrs) : base (context, attrs) { }
		public CardView (Context context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual float Radius { get; set; }
		public virtual float CardElevation { get; set; }
		public virtual bool UseCompatPadding { get; set; }
		public virtual bool PreventCornerOverlap { get; set; }
		public virtual void SetCardBackgroundColor (Android.Graphics.Color color) { }
		public virtual void SetCardBackgroundColor (int color) { }
		public virtual void SetContentPadding (int left, int top, int right, int bottom) { }
	}
}
