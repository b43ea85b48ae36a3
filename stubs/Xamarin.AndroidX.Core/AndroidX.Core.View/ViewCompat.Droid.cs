// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.View
{
	public partial class ViewCompat : Java.Lang.Object
	{
		/// <summary>
		/// Drops the delegate in this stub, unlike AndroidX, which attaches it to the view.
		/// </summary>
		public static void SetAccessibilityDelegate (Android.Views.View v, AccessibilityDelegateCompat? @delegate) { }
		public static void SetElevation (Android.Views.View view, float elevation) => view.Elevation = elevation;
		public static void SetImportantForAccessibility (Android.Views.View view, int mode) => view.ImportantForAccessibility = (ImportantForAccessibility) mode;
		public static void SetAccessibilityHeading (Android.Views.View view, bool isHeading) { }
		public static bool IsAttachedToWindow (Android.Views.View view) => view.IsAttachedToWindow;
		public static void SetNestedScrollingEnabled (Android.Views.View view, bool enabled) => view.NestedScrollingEnabled = enabled;
		public static int GenerateViewId () => System.Threading.Interlocked.Increment (ref lastId);
		static int lastId = 0x00ff0000;
	}

	public partial class AccessibilityDelegateCompat : Java.Lang.Object
	{
		public AccessibilityDelegateCompat () { }
		public virtual void OnInitializeAccessibilityNodeInfo (Android.Views.View host, Accessibility.AccessibilityNodeInfoCompat info) { }
		public virtual bool PerformAccessibilityAction (Android.Views.View host, int action, Android.OS.Bundle? args) => false;
		public virtual void SendAccessibilityEvent (Android.Views.View host, int eventType) { }
	}

	public sealed partial class MenuItemCompat : Java.Lang.Object
	{
		public static IMenuItem? SetOnActionExpandListener (IMenuItem? item, IOnActionExpandListener? listener) => item;
		public static Android.Views.View? GetActionView (IMenuItem? item) => item?.ActionView;
		public partial interface IOnActionExpandListener : IJavaObject
		{
			bool OnMenuItemActionCollapse (IMenuItem? item);
			bool OnMenuItemActionExpand (IMenuItem? item);
		}
	}

	public sealed partial class GestureDetectorCompat : Java.Lang.Object
	{
		public GestureDetectorCompat (Context? context, GestureDetector.IOnGestureListener? listener) { }
		/// <summary>
		/// Always false, and the listener is never called, unlike AndroidX, which detects gestures
		/// and reports them to the listener.
		/// </summary>
		public bool OnTouchEvent (MotionEvent? e) => false;
	}
}
