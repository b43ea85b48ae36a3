/*
 * Makes seven Java static methods of com/belderel/quavilia/sdk/util/HexUtilKt callable from .NET.
 * Two turn a byte array into a string, two read an int or a long from a byte array at an index,
 * one turns a string into a byte array, and two overloads turn an int or a long into a byte array.
 * Methods that take byte[] copy it into a new Java array and call through the shared _members
 * table. They then copy the Java array back into the caller's array and delete the local
 * reference. Results come back as managed strings, numbers or new byte arrays.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

#nullable disable

namespace Com.Belderel.Quavilia.Sdk.Util {
	[Register ("com/belderel/quavilia/sdk/util/HexUtilKt", DoNotGenerateAcw=true)]
	public sealed partial class HexUtilKt : Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal HexUtilKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This one static table holds the JNI class and the method-ID lookups for every wrapper in
		/// this class. The keys passed to it must match the Java name and signature exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/util/HexUtilKt", typeof (HexUtilKt));

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='asHexLower' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("asHexLower", "([B)Ljava/lang/String;", "")]
		public static unsafe string AsHexLower (byte[] p0)
		{
			// Creates a Java byte[] that holds a copy of p0; for a null p0 the handle is
			// IntPtr.Zero and Java receives null. For example, a 1000-byte array crosses JNI
			// twice: once here, and once more in the copy-back in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("asHexLower.([B)Ljava/lang/String;", __args);
				// Turns the returned Java string into a .NET string and releases the local
				// reference the call returned.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// A Java array exists only when p0 was non-null, so only then is there anything to
				// copy back or delete. The copy-back writes the Java array's contents into p0, so
				// any change Java made to the array appears in the caller's array.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until all JNI work on its copy has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='asHexUpper' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("asHexUpper", "([B)Ljava/lang/String;", "")]
		public static unsafe string AsHexUpper (byte[] p0)
		{
			// Marshals the array the same way as AsHexLower; only the Java method key differs, so
			// it has the same copy-in, copy-back and cleanup costs.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("asHexUpper.([B)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='getIntAt' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("getIntAt", "([BI)I", "")]
		public static unsafe int GetIntAt (byte[] p0, int index)
		{
			// The array handle and the index go into a two-slot argument buffer. The index is not
			// bounds-checked here; it is passed unchanged as a Java int.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (index);
				// Returns the Java int result directly. The finally block still copies the whole
				// array back and frees it, so even this read costs a full copy in each direction.
				var __rm = _members.StaticMethods.InvokeInt32Method ("getIntAt.([BI)I", __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='getLongAt' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("getLongAt", "([BI)J", "")]
		public static unsafe long GetLongAt (byte[] p0, int index)
		{
			// Works the same as GetIntAt, except that the JNI return type J maps to
			// InvokeInt64Method, which gives a 64-bit long.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (index);
				var __rm = _members.StaticMethods.InvokeInt64Method ("getLongAt.([BI)J", __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='hexAsByteArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hexAsByteArray", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] HexAsByteArray (string p0)
		{
			// Creates a Java string from p0. The finally block deletes this local reference
			// whether or not the call throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("hexAsByteArray.(Ljava/lang/String;)[B", __args);
				// GetArray with typeof(byte) builds a new managed byte[] from the returned Java
				// array and releases the local reference. The input string needs no copy-back,
				// because strings are immutable.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='toByteArray' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("toByteArray", "(I)[B", "")]
		public static unsafe byte[] ToByteArray (int p0)
		{
			// This is the int overload: the key (I) selects the Java method that takes a 32-bit
			// int. A primitive argument leaves no Java reference to free or keep alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toByteArray.(I)[B", __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='HexUtilKt']/method[@name='toByteArray' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("toByteArray", "(J)[B", "")]
		public static unsafe byte[] ToByteArray (long p0)
		{
			// This is the long overload: the value is stored in the jlong slot, and the key (J)
			// selects the Java overload that takes a 64-bit long. C# overload resolution decides
			// which one runs; for example, ToByteArray(5) calls the (I) method and ToByteArray(5L)
			// calls the (J) method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toByteArray.(J)[B", __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

	}
}
