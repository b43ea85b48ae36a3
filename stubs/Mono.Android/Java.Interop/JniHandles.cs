// Stand-in for Mono.Android (Java.Interop, not served here): the handle table that replaces the JVM.
// A handle is a number; it maps to the managed value it was made for (a peer, a string, an array,
// a collection) so that NewString/GetString, NewArray/GetArray and GetObject<T> round-trip.
// Peers are held weakly (a collected peer's handle reads as unknown again), other values until
// DeleteLocalRef.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Java.Interop
{
	internal static class JniHandles
	{
		static long last;
		static readonly Dictionary<IntPtr, object> values = new Dictionary<IntPtr, object> ();

		// A handle that stands for a Java object nobody on the managed side made yet.
		public static IntPtr NewHandle () => new IntPtr (Interlocked.Increment (ref last));

		public static IntPtr Add (object value)
		{
			var handle = NewHandle ();
			Bind (handle, value);
			return handle;
		}

		// Keeps the first live value a handle was given (a second wrapper of one handle does not replace the peer).
		public static void Bind (IntPtr handle, object value)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (values)
				if (Find (handle) == null)
					values [handle] = value is IJavaPeerable ? new WeakReference (value) : value;
		}

		public static object? Get (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (values)
				return Find (handle);
		}

		// Drops a handle, unless it is the handle a live peer holds (peers leave in Dispose).
		public static void Release (IntPtr handle, bool peerToo = false)
		{
			lock (values)
				if (values.TryGetValue (handle, out var value) && (peerToo || !(value is WeakReference)))
					values.Remove (handle);
		}

		static object? Find (IntPtr handle)
		{
			if (!values.TryGetValue (handle, out var value))
				return null;
			if (!(value is WeakReference peer))
				return value;
			var target = peer.Target;
			if (target == null)
				values.Remove (handle);
			return target;
		}
	}
}
