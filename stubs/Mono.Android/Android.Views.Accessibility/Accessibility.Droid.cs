// Stand-in for Mono.Android (Android.Views.InputMethods, Android.Views.Accessibility; not served here): no soft
// keyboard and no screen reader on the host; node infos and events keep what the code sets.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views.Accessibility
{
	public enum Action { Focus = 1, ClearFocus = 2, Select = 4, ClearSelection = 8, Click = 16, LongClick = 32, AccessibilityFocus = 64, ClearAccessibilityFocus = 128 }

	[Flags]
	public enum EventTypes { ViewClicked = 1, ViewLongClicked = 2, ViewSelected = 4, ViewFocused = 8, ViewTextChanged = 16, WindowStateChanged = 32, Announcement = 16384, ViewAccessibilityFocused = 32768 }

	public partial interface IAccessibilityEventSource : IJavaObject { }

	public sealed partial class AccessibilityManager : Java.Lang.Object
	{
		public bool IsEnabled => false;
		public bool IsTouchExplorationEnabled => false;
		public void SendAccessibilityEvent (AccessibilityEvent? e) { }
		public void Interrupt () { }
	}

	public sealed partial class AccessibilityEvent : Java.Lang.Object
	{
		public EventTypes EventType { get; set; }
		public string? ClassName { get; set; }
		public string? PackageName { get; set; }
		public IList<Java.Lang.ICharSequence> Text { get; } = new List<Java.Lang.ICharSequence> ();
		public string? ContentDescription { get; set; }
		public static AccessibilityEvent Obtain () => new AccessibilityEvent ();
		public static AccessibilityEvent Obtain ([GeneratedEnum] EventTypes eventType) => new AccessibilityEvent { EventType = eventType };
	}

	public partial class AccessibilityNodeInfo : Java.Lang.Object
	{
		public bool ImportantForAccessibility { get; set; }
		public string? Text { get; set; }
		public string? HintText { get; set; }
		public string? ContentDescription { get; set; }
		public string? ClassName { get; set; }
		public bool Selected { get; set; }
		public bool Clickable { get; set; }
		public bool Checkable { get; set; }
		public bool Checked { get; set; }
		public bool Heading { get; set; }
		public IList<AccessibilityAction> ActionList { get; } = new List<AccessibilityAction> ();
		public void AddAction (AccessibilityAction? action) { if (action != null) ActionList.Add (action); }
		/// <summary>
		/// The action is dropped here; Android adds it to the node's actions.
		/// </summary>
		public void AddAction ([GeneratedEnum] Action action) { }
		public bool RemoveAction (AccessibilityAction? action) => action != null && ActionList.Remove (action);

		public sealed partial class AccessibilityAction : Java.Lang.Object
		{
			public AccessibilityAction (int actionId, Java.Lang.ICharSequence? label) { Id = actionId; Label = label?.ToString (); }
			public int Id { get; }
			public string? Label { get; }
			public static AccessibilityAction ActionClick => new AccessibilityAction ((int) Action.Click, null);
		}
	}
}
