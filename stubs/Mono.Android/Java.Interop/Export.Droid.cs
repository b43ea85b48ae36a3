// Stand-in for Mono.Android (Java.Lang, not served here): strings and runnables carry their managed values; the
// runtime's Exit ends the process as Java's would.
using System;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>Marks a method Java may call by name; without a JVM nothing calls it.</summary>
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed partial class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string name) { Name = name; }
		public string? Name { get; }
	}

	public static partial class JavaObjectExtensions
	{
		public static T? JavaCast<T> (this Android.Runtime.IJavaObject? instance) where T : class, Android.Runtime.IJavaObject => instance as T;
	}
}
