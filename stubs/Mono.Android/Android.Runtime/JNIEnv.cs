// Stand-in for Mono.Android (Android.Runtime.JNIEnv, not served here): JNI without a JVM. Strings, arrays and
// objects get handles in the stand-in's handle table, so what goes in through one call comes back through the other;
// a handle the table does not know reads as null (strings) or an empty array.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		public static IntPtr NewString (string? text) => text == null ? IntPtr.Zero : JniHandles.Add (text);

		public static string? GetString (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle) as string;

		public static IntPtr NewArray<T> (T []? array) => array == null ? IntPtr.Zero : JniHandles.Add (array.Clone ());

		public static Array? GetArray (IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			if (handle == IntPtr.Zero)
				return null;
			var source = JniHandles.Get (handle) as Array;
			var result = Array.CreateInstance (elementType, source?.Length ?? 0);
			if (source != null)
				Array.Copy (source, result, source.Length);
			return result;
		}

		// Copies a Java array (back) into a managed one.
		public static void CopyArray<T> (IntPtr source, T [] destination)
		{
			if (JniHandles.Get (source) is Array array)
				Array.Copy (array, destination, Math.Min (array.Length, destination.Length));
		}

		public static void CopyArray<T> (T [] source, IntPtr destination)
		{
			if (JniHandles.Get (destination) is Array array)
				Array.Copy (source, array, Math.Min (array.Length, source.Length));
		}

		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : value.Handle;

		public static void DeleteLocalRef (IntPtr handle) => JniHandles.Release (handle);
		public static void DeleteGlobalRef (IntPtr handle) => JniHandles.Release (handle);
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;

		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] parameters) => JniHandles.NewHandle ();
		public static void FinishCreateInstance (IntPtr instance, string signature, params JValue [] parameters) { }

		public static IntPtr GetObjectClass (IntPtr instance) => JniHandles.NewHandle ();
		public static string? GetClassNameFromInstance (IntPtr instance) => JniHandles.Get (instance)?.GetType ().FullName;
		public static bool IsInstanceOf (IntPtr instance, IntPtr klass) => true;
		public static IntPtr GetMethodID (IntPtr klass, string name, string signature) => JniHandles.NewHandle ();
		public static unsafe void CallVoidMethod (IntPtr instance, IntPtr method, JValue* parameters) { }
	}
}
