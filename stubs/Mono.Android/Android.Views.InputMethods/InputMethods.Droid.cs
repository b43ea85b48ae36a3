// Stand-in for Mono.Android (Android.Views.InputMethods, Android.Views.Accessibility; not served here): no soft
// keyboard and no screen reader on the host; node infos and events keep what the code sets.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255 }
	[Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
	[Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
	[Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

	public sealed partial class InputMethodManager : Java.Lang.Object
	{
		public bool IsActive => false;
		public bool IsAcceptingText => false;
		public bool HideSoftInputFromWindow (Android.OS.IBinder? windowToken, [GeneratedEnum] HideSoftInputFlags flags) => true;
		public bool ShowSoftInput (View? view, [GeneratedEnum] ShowFlags flags) => true;
		public bool ShowSoftInput (View? view, [GeneratedEnum] ShowSoftInputFlags flags) => true;
		public void ToggleSoftInput ([GeneratedEnum] ShowFlags showFlags, [GeneratedEnum] HideSoftInputFlags hideFlags) { }
	}

	public partial class EditorInfo : Java.Lang.Object
	{
		public ImeAction ImeOptions { get; set; }
	}
}
