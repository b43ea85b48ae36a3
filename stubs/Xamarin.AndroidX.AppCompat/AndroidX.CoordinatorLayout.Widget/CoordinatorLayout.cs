// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.CoordinatorLayout.Widget
{
	public partial class CoordinatorLayout : ViewGroup
	{
		public CoordinatorLayout (Context context) : base (context) { }
		public CoordinatorLayout (Context context, IAttributeSet? attrs) : base (context, attrs) { }
		protected CoordinatorLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
