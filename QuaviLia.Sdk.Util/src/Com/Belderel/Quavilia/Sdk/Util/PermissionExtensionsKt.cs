/*
 * Makes fourteen Java static methods of com/belderel/quavilia/sdk/util/PermissionExtensionsKt
 * callable from .NET, each taking an Android Context. Seven return a java.util.List, shown to .NET
 * as a nullable IList<string>, and seven return a Java boolean, shown as bool. Every wrapper takes
 * the same path: the Context's handle goes into a one-slot stack buffer, the Java method is looked
 * up in _members by its name-plus-signature key, and the result is converted. The Context is then
 * kept alive until the call has returned. The only shared state is the static _members table, so
 * the methods can be called in any order.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

#nullable disable

namespace Com.Belderel.Quavilia.Sdk.Util {

	/// <summary>
	/// Extensions to check whether the app has been granted specific permissions for using the QuaviLia SDK.
	/// </summary>
	[Register ("com/belderel/quavilia/sdk/util/PermissionExtensionsKt", DoNotGenerateAcw=true)]
	public sealed partial class PermissionExtensionsKt : Java.Lang.Object {
		/// <summary>
		/// The raw JNI class handle of the Java type. It is read from _members, so it is the same
		/// class every static call uses.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			// Lets the Java.Lang.Object base class reach this type's peer members; every instance
			// shares the one static table.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle this wrapper is bound to. ThresholdType below reports
			// the managed type that goes with it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type recorded in _members, which is this class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and the transfer flag decides who owns it. Because it
		/// is internal, outside code cannot create instances.
		/// </summary>
		internal PermissionExtensionsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Ties the JNI class name to this managed type. Each key string below is looked up through
		/// this object when its method is called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/util/PermissionExtensionsKt", typeof (PermissionExtensionsKt));

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='backgroundLocationPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("backgroundLocationPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? BackgroundLocationPermissions (global::Android.Content.Context p0)
		{
			// A null Context is passed to Java as IntPtr.Zero rather than rejected here.
			// FromJniHandle takes over the returned local reference under TransferLocalRef, and a
			// null Java result gives a null IList, which is why the return type is nullable.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("backgroundLocationPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the Context's managed wrapper alive until Java has returned. Only its raw
				// handle sits in the stack buffer, and the collector cannot see it there.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='bluetoothAdvertiseConnectPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("bluetoothAdvertiseConnectPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? BluetoothAdvertiseConnectPermissions (global::Android.Content.Context p0)
		{
			// Has the same shape as BackgroundLocationPermissions; only the key differs. The key
			// must match the Java name and signature exactly: writing Ljava/util/ArrayList; for
			// the return type, for example, would make the lookup fail when the method is called.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("bluetoothAdvertiseConnectPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='bluetoothScanPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("bluetoothScanPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? BluetoothScanPermissions (global::Android.Content.Context p0)
		{
			// Returns whatever list the Java bluetoothScanPermissions method gives back. Callers
			// should check for null before enumerating, because a null Java reference comes back
			// as null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("bluetoothScanPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='coarseLocationPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("coarseLocationPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? CoarseLocationPermissions (global::Android.Content.Context p0)
		{
			// Handles the Context and the returned list the same way as the list methods above;
			// the coarseLocationPermissions key selects the Java method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("coarseLocationPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='fineAndCoarseLocationPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("fineAndCoarseLocationPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? FineAndCoarseLocationPermissions (global::Android.Content.Context p0)
		{
			// Uses the key fineAndCoarseLocationPermissions. Like the other list wrappers, it
			// leaves ownership of the returned list's local reference to FromJniHandle, so nothing
			// needs deleting in the finally block.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fineAndCoarseLocationPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='fineLocationPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("fineLocationPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? FineLocationPermissions (global::Android.Content.Context p0)
		{
			// Calls fineLocationPermissions with the Context handle and converts the returned Java
			// List into a nullable IList<string>.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fineLocationPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasBackgroundLocationPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasBackgroundLocationPermission", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasBackgroundLocationPermission (global::Android.Content.Context p0)
		{
			// InvokeBooleanMethod returns the Java boolean already converted to bool. No local
			// reference comes back, so KeepAlive is the only cleanup left.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasBackgroundLocationPermission.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasBluetoothAdvertiseConnectPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasBluetoothAdvertiseConnectPermission", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasBluetoothAdvertiseConnectPermission (global::Android.Content.Context p0)
		{
			// Returns the result of the Java hasBluetoothAdvertiseConnectPermission method as a
			// bool, after passing the Context the same way as the list wrappers.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasBluetoothAdvertiseConnectPermission.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasBluetoothScanPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasBluetoothScanPermission", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasBluetoothScanPermission (global::Android.Content.Context p0)
		{
			// A boolean check keyed by hasBluetoothScanPermission; the JNI return code Z in the
			// key is what makes InvokeBooleanMethod the right invoker.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasBluetoothScanPermission.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasCoarseLocationPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasCoarseLocationPermission", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasCoarseLocationPermission (global::Android.Content.Context p0)
		{
			// Passes the Context handle to hasCoarseLocationPermission and returns its boolean
			// result unchanged.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasCoarseLocationPermission.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasFineAndBackgroundLocationPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasFineAndBackgroundLocationPermissions", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasFineAndBackgroundLocationPermissions (global::Android.Content.Context p0)
		{
			// Calls hasFineAndBackgroundLocationPermissions with the Context and returns its
			// boolean. No list wrapper in this class uses that exact name.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasFineAndBackgroundLocationPermissions.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasFineLocationPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasFineLocationPermission", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasFineLocationPermission (global::Android.Content.Context p0)
		{
			// Passes the Context handle to hasFineLocationPermission and returns its boolean
			// result directly.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasFineLocationPermission.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='hasPostNotificationsPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("hasPostNotificationsPermissions", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool HasPostNotificationsPermissions (global::Android.Content.Context p0)
		{
			// The Java name here is plural, hasPostNotificationsPermissions, while the list method
			// below is singular. Each key must be kept exactly as registered.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasPostNotificationsPermissions.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PermissionExtensionsKt']/method[@name='postNotificationsPermission' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("postNotificationsPermission", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? PostNotificationsPermission (global::Android.Content.Context p0)
		{
			// Calls postNotificationsPermission and wraps the returned Java List. As with the
			// other list wrappers, a null Java result becomes a null IList<string>.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("postNotificationsPermission.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
