/*
 * Wraps a Java locator object. It reads the locator's listener, payload, UUID and identifier
 * bytes, sets its listener, and asks Java for a copy built from new values. The only constructor
 * takes an existing handle, so instances come from Java, for example through
 * PresenceManager.Active. Each member looks up its Java method in the static _members table,
 * passes arguments as JNI values, and converts the returned local reference into a managed string,
 * array or peer. Byte arrays and strings get Java-side copies before a call, and those copies are
 * released in finally blocks. Managed wrappers passed in are kept alive until the call returns.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

#nullable enable
#pragma warning disable CA1416, CA1422, CA1711 // https://github.com/xamarin/xamarin-android/issues/6962, https://github.com/xamarin/xamarin-android/issues/6964, CA1711: These suffixes are part of the Android API

namespace QuaviLia.Presence
{
	/// <summary>
	/// Ties this sealed wrapper to the Java locator class. No Java-side class is produced for it,
	/// so only Java can create locators.
	/// </summary>
	[global::Android.Runtime.Register("com/belderel/quavilia/sdk/presence/PresenceLocator", DoNotGenerateAcw=true)]
	public sealed class PresenceLocator : global::Java.Lang.Object {

		/// <summary>
		/// Returns the handle of the locator's Java class, taken from _members. The new modifier
		/// hides the base property of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:UnrecognizedReflectionPattern",
			Justification = "_members.JniPeerType.PeerReference.Handle always constructed Java type instances; the " +
			                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the runtime this class's member table, so lookups are not routed through the
			// base class table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this reports the Java class and managed type this
			// wrapper binds to the base class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName'",
			Justification = "We only generate references for existing Java type instances; the " +
			                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a locator that Java already created. The
		/// transfer argument says who owns the incoming reference.
		/// </summary>
		internal PresenceLocator (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// All of this class's method lookups go through this table. The JNI name must match the
		/// Java class, or every call fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/PresenceLocator", typeof (PresenceLocator));
		public unsafe global::QuaviLia.Presence.ILocatorListener? Listener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='getListener' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getListener", "()Lcom/belderel/quavilia/sdk/presence/LocatorListener;", "")]
			get {
				const string __id = "getListener.()Lcom/belderel/quavilia/sdk/presence/LocatorListener;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject returns a managed ILocatorListener for the handle, or null when
					// Java returns a null reference.
					return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.ILocatorListener> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='setListener' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.sdk.presence.LocatorListener']]"
			[global::Android.Runtime.Register ("setListener", "(Lcom/belderel/quavilia/sdk/presence/LocatorListener;)V", "")]
			set {
				const string __id = "setListener.(Lcom/belderel/quavilia/sdk/presence/LocatorListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The cast means any non-null listener must derive from Java.Lang.Object. A
					// plain C# class that only implements the interface would throw
					// InvalidCastException here. Setting null sends a null Java reference.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// This keeps the listener reachable until Java has returned. Otherwise a
					// collection could release the handle that the argument buffer still points
					// to.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe string Payload {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='getPayload' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPayload", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPayload.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into .NET and frees the local reference.
					// Each read fetches the payload from Java again.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Java.Util.UUID? PresenceUUID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='getPresenceUUID' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPresenceUUID", "()Ljava/util/UUID;", "")]
			get {
				const string __id = "getPresenceUUID.()Ljava/util/UUID;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The value is a Java.Util.UUID peer, not a System.Guid, so .NET code gets
					// Java's UUID type.
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/util/UUID;", "")]
		public unsafe global::Java.Util.UUID? Component1 ()
		{
			// Component1, Component2 and Component3 use Kotlin data-class naming, where componentN
			// returns the Nth constructor property. Their return types are UUID, byte array and
			// String, in the same order as the first three parameters of Copy.
			const string __id = "component1.()Ljava/util/UUID;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()[B", "")]
		public unsafe byte[]? Component2 ()
		{
			const string __id = "component2.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetArray builds a new managed byte[] from the Java array. Writing into the
				// returned array does not reach the Java object.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string? Component3 ()
		{
			const string __id = "component3.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/util/UUID;[BLjava/lang/String;I)Lcom/belderel/quavilia/sdk/presence/PresenceLocator;", "")]
		public unsafe global::QuaviLia.Presence.PresenceLocator? Copy (global::Java.Util.UUID? presenceUUID, byte[]? presenceIdentifier, string? payload, int referenceRssi)
		{
			const string __id = "copy.(Ljava/util/UUID;[BLjava/lang/String;I)Lcom/belderel/quavilia/sdk/presence/PresenceLocator;";
			// NewArray copies the managed bytes into a new Java array before the call; for
			// example, 16 bytes in become a 16-element Java byte[].
			IntPtr native_presenceIdentifier = global::Android.Runtime.JNIEnv.NewArray (presenceIdentifier);
			IntPtr native_payload = global::Android.Runtime.JNIEnv.NewString (payload);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null UUID is sent as a null Java reference, and the Java copy method decides
				// what that means.
				__args [0] = new JniArgumentValue (presenceUUID == null ? IntPtr.Zero : ((global::Java.Lang.Object) presenceUUID).Handle);
				__args [1] = new JniArgumentValue (native_presenceIdentifier);
				__args [2] = new JniArgumentValue (native_payload);
				// The int goes across by value and needs no conversion or cleanup.
				__args [3] = new JniArgumentValue (referenceRssi);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result is whatever Java's copy returns, wrapped as a PresenceLocator peer,
				// or null for a null reference.
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// After the call, the Java array's contents are copied back into
				// presenceIdentifier, so any bytes Java changed show up in the caller's array. The
				// local reference is deleted after that copy.
				if (presenceIdentifier != null) {
					if (presenceIdentifier != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_presenceIdentifier, presenceIdentifier);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_presenceIdentifier);
					}
				}
				// The Java copy of payload is freed whether the call returned or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_payload);
				// Both wrappers stay reachable until this point, so their handles stay valid for
				// the whole Java call.
				global::System.GC.KeepAlive (presenceUUID);
				global::System.GC.KeepAlive (presenceIdentifier);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceLocator']/method[@name='getPresenceIdentifier' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getPresenceIdentifier", "()[B", "")]
		public unsafe byte[]? GetPresenceIdentifier ()
		{
			// This has the same JNI signature, ()[B, as component2. Each call returns a new
			// managed copy of the bytes.
			const string __id = "getPresenceIdentifier.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Builds an ILocatorListenerImplementor, passing this locator to its constructor.
		/// </summary>
		private ILocatorListenerImplementor? __CreateILocatorListenerImplementor () => new ILocatorListenerImplementor (this);
	}
}
