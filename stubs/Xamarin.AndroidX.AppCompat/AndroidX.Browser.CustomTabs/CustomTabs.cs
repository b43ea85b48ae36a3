// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Browser.CustomTabs
{
	/// <summary>The host has no browser with a custom-tabs service: binding fails, so callers fall back to a view intent.</summary>
	public partial class CustomTabsActivityManager : Java.Lang.Object
	{
		readonly Android.App.Activity? parent;
		public CustomTabsActivityManager (Android.App.Activity? parentActivity) { parent = parentActivity; }
		public bool BindService () => false;
		public bool BindService (string? packageName) => false;
		public void UnbindService () { }
		public void LaunchUrl (string url) => parent?.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (url)));
		public void LaunchUrl (string url, CustomTabsIntent? customTabsIntent) => LaunchUrl (url);
		public event CustomTabsServiceConnectedDelegate? CustomTabsServiceConnected;
		public event EventHandler? CustomTabsServiceDisconnected;
		public delegate void CustomTabsServiceConnectedDelegate (ComponentName name, CustomTabsClient client);
	}

	public partial class CustomTabsClient : Java.Lang.Object { }

	public sealed partial class CustomTabsIntent : Java.Lang.Object
	{
		public Intent Intent { get; } = new Intent (Intent.ActionView);
		public void LaunchUrl (Context context, Android.Net.Uri url) => context.StartActivity (new Intent (Intent.ActionView, url));
		public sealed partial class Builder : Java.Lang.Object
		{
			public Builder () { }
			public Builder SetToolbarColor (int color) => this;
			public Builder SetShowTitle (bool showTitle) => this;
			public Builder AddDefaultShareMenuItem () => this;
			public CustomTabsIntent Build () => new CustomTabsIntent ();
		}
	}
}
