// Stand-in for Mono.Android (Java.Lang, not served here): strings and runnables carry their managed values; the
// runtime's Exit ends the process as Java's would.
// An array of peers passes as a Java.Lang.Object holding a java.util list of its items.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object
	{
		public Class Class => Class.FromType (GetType ());
		public override string ToString () => GetType ().FullName ?? base.ToString ()!;
		/// <summary>
		/// Reference equality in this stub; Mono.Android calls Java's equals.
		/// </summary>
		public virtual bool Equals (Object? obj) => ReferenceEquals (this, obj);
		protected virtual void JavaFinalize () { }

		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (string value) => new String (value);
		public static implicit operator Object? (Object []? value) => value == null ? null : new Android.Runtime.JavaList (value);
		public static explicit operator int (Object value) => ((Integer) value).IntValue ();
		public static explicit operator string? (Object? value) => value?.ToString ();
	}

	public partial class Class
	{
		Class (Type type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { ManagedType = type; }
		public Type? ManagedType { get; }
		public string Name => ManagedType?.FullName ?? "";
		public string SimpleName => ManagedType?.Name ?? "";
		public static Class FromType (Type type) => new Class (type);
	}

	public partial interface ICharSequence : IJavaObject, System.Collections.Generic.IEnumerable<char>
	{
		int Length ();
		char CharAt (int index);
		string ToString ();
	}

	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;
		public String (string? value) { this.value = value ?? ""; }
		public int Length () => value.Length;
		public char CharAt (int index) => value [index];
		public override string ToString () => value;
		public System.Collections.Generic.IEnumerator<char> GetEnumerator () => value.GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => value.GetEnumerator ();
		public static implicit operator String (string value) => new String (value);
	}

	public partial interface IRunnable : IJavaObject
	{
		void Run ();
	}

	public partial class Runnable : Object, IRunnable
	{
		readonly Action? action;
		public Runnable (Action action) { this.action = action; }
		public virtual void Run () => action?.Invoke ();
	}

	public partial class Thread : Object
	{
		public Thread (Action action) { Action = action; }
		Action Action { get; }
		/// <summary>
		/// Runs the action as a thread-pool task here, not on a new Java thread.
		/// </summary>
		public void Start () => System.Threading.Tasks.Task.Run (Action);
		public static void Sleep (long millis) => System.Threading.Thread.Sleep ((int) millis);
	}

	public partial class Runtime : Object
	{
		public static Runtime GetRuntime () => new Runtime ();
		public void Exit (int status) => System.Environment.Exit (status);
		public long MaxMemory () => GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;
	}

	public static partial class JavaSystem
	{
		public static long CurrentTimeMillis () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		/// <summary>
		/// Every property reads as null in this stub, while Java's System.getProperty returns the
		/// value that is set.
		/// </summary>
		public static string? GetProperty (string name) => null;
	}

	public sealed partial class Integer
	{
		readonly int value;
		public Integer (int value) : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.value = value; }
		public int IntValue () => value;
		public override string ToString () => value.ToString ();
		public override bool Equals (object? obj) => obj is Integer i && i.value == value;
		public override int GetHashCode () => value;
	}

	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string? message) : base (message) { }
	}

	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException () { }
		public NullPointerException (string? message) : base (message) { }
	}

	public partial class Throwable
	{
		public Throwable () { SetHandle (Java.Interop.JniHandles.NewHandle (), JniHandleOwnership.TransferLocalRef); }
		public Throwable (string? message) : base (message) { SetHandle (Java.Interop.JniHandles.NewHandle (), JniHandleOwnership.TransferLocalRef); }
		public static Throwable FromException (System.Exception e) => new Throwable (e.Message);
	}

	public partial class Exception
	{
		public Exception () { }
		public Exception (string? message) : base (message) { }
	}

	public partial class RuntimeException
	{
		public RuntimeException () { }
		public RuntimeException (string? message) : base (message) { }
	}

	public partial class IllegalStateException
	{
		public IllegalStateException () { }
		public IllegalStateException (string? message) : base (message) { }
	}
}
