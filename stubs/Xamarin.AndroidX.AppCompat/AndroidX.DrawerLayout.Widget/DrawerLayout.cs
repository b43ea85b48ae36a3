// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
	public partial class DrawerLayout : ViewGroup
	{
		public DrawerLayout (Context context) : base (context) { }
		public DrawerLayout (Context context, IAttributeSet? attrs) : base (context, attrs) { }
		protected DrawerLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public void OpenDrawer (int gravity) { }
		public void CloseDrawers () { }
	}
}
