/*
 * Makes two Java static methods of com/belderel/quavilia/sdk/util/ContextExtensionsKt,
 * appPermissions and targetSdkVersion, callable from .NET as static C# methods. Each wrapper puts
 * the Android Context's JNI handle in a one-slot argument buffer on the stack. It then invokes the
 * Java method through the shared _members table, using its name-plus-signature key, and converts
 * the result to a .NET value. The Context is held alive until the call returns. The class has no
 * public constructor; the internal one only wraps an existing Java reference.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

#nullable disable

namespace Com.Belderel.Quavilia.Sdk.Util {

	[Register ("com/belderel/quavilia/sdk/util/ContextExtensionsKt", DoNotGenerateAcw=true)]
	public sealed partial class ContextExtensionsKt : Java.Lang.Object {
		/// <summary>
		/// This is the JNI class handle of the Java type. It is read from _members, so it is the
		/// same class every static call below uses.
		/// </summary>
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

		/// <summary>
		/// Wraps an existing Java reference, and the transfer flag decides who owns it. Because it
		/// is internal, outside code cannot create instances.
		/// </summary>
		internal ContextExtensionsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Ties the JNI class name to this managed type. Each static call finds its Java method
		/// through this object by the exact "name.signature" string, so a mistyped key fails when
		/// the method is called, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/util/ContextExtensionsKt", typeof (ContextExtensionsKt));

		// Metadata.xml XPath method reference: path="/package/class[@name='ContextExtensionsKt']/method[@name='appPermissions' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("appPermissions", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string>? AppPermissions (global::Android.Content.Context p0)
		{
			// A null Context is sent to Java as IntPtr.Zero rather than rejected here.
			// FromJniHandle takes ownership of the returned local reference under
			// TransferLocalRef, and a null Java list becomes a null IList, which is why the return
			// type is nullable.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("appPermissions.(Landroid/content/Context;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context's managed wrapper reachable until Java returns. Only its raw
				// handle sits in the stack buffer, and the collector cannot see that handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ContextExtensionsKt']/method[@name='targetSdkVersion' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("targetSdkVersion", "(Landroid/content/Context;)I", "")]
		public static unsafe int TargetSdkVersion (global::Android.Content.Context p0)
		{
			// Handles the argument the same way as AppPermissions. InvokeInt32Method returns the
			// Java int directly, so there is no reference to release.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeInt32Method ("targetSdkVersion.(Landroid/content/Context;)I", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
