// Stand-in for Mono.Android (Java.Lang, not served here): strings and runnables carry their managed values; the
// runtime's Exit ends the process as Java's would.
using System;
using Android.Runtime;

namespace Android.Runtime
{
	public static partial class Extensions
	{
		public static T? JavaCast<T> (this IJavaObject? instance) where T : class, IJavaObject => instance as T;
	}

	/// <summary>Resource ids are constants here; nothing to update.</summary>
	public static partial class ResourceIdManager
	{
		public static void UpdateIdValues () { }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Interface)]
	public sealed partial class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}
}
