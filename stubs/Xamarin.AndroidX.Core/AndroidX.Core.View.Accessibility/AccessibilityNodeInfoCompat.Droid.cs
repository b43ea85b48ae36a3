// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.View.Accessibility
{
	public partial class AccessibilityNodeInfoCompat : Java.Lang.Object
	{
		public string? Text { get; set; }
		public string? HintText { get; set; }
		public string? ContentDescription { get; set; }
		public string? ClassName { get; set; }
		public string? RoleDescription { get; set; }
		public bool Clickable { get; set; }
		public bool Heading { get; set; }
		public System.Collections.Generic.IList<AccessibilityActionCompat> ActionList { get; } = new System.Collections.Generic.List<AccessibilityActionCompat> ();
		public void AddAction (AccessibilityActionCompat? action) { if (action != null) ActionList.Add (action); }
		public void AddAction (int action) { }

		public partial class AccessibilityActionCompat : Java.Lang.Object
		{
			public AccessibilityActionCompat (int actionId, string? label) { Id = actionId; Label = label; }
			public int Id { get; }
			public string? Label { get; }
		}
	}
}
