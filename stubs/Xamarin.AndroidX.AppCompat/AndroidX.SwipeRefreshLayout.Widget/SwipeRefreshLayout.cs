// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
	public partial class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout (Context context) : base (context) { }
		public SwipeRefreshLayout (Context context, IAttributeSet? attrs) : base (context, attrs) { }
		protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool Refreshing { get; set; }
		public virtual void SetColorSchemeColors (params int [] colors) { }
		public virtual void SetColorSchemeResources (params int [] colorResIds) { }
		public virtual void SetProgressBackgroundColorSchemeColor (int color) { }
		public virtual void SetOnRefreshListener (IOnRefreshListener? listener) => this.listener = listener;
		IOnRefreshListener? listener;
		/// <summary>As a pull-down would.</summary>
		public void PerformRefresh () { Refreshing = true; Refresh?.Invoke (this, EventArgs.Empty); listener?.OnRefresh (); }
		public event EventHandler? Refresh;
		public interface IOnRefreshListener : IJavaObject { void OnRefresh (); }
	}
}
