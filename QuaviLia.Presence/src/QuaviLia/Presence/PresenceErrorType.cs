/*
 * Wraps a Java enum of presence error kinds so .NET code can read its eight constants, a
 * description for each, the constant for a given name and the full list. Every member goes through
 * the shared _members table. That table finds the Java class by its JNI name, and then finds a
 * field or method by a "name.signature" key. Nothing is cached on the managed side, so each access
 * crosses into Java when it is made. Java hands results back as local references, and GetObject,
 * GetString or GetArray takes them over and releases them, so callers only ever hold managed
 * objects.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

#nullable enable
#pragma warning disable CA1416 // https://github.com/xamarin/xamarin-android/issues/6962

namespace QuaviLia.Presence {
	/// <summary>
	/// Register binds this type to the Java class by its JNI name. DoNotGenerateAcw means no
	/// Java-side class is produced for this type, so it can only wrap objects Java already created,
	/// reached through the internal activation constructor below.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/presence/PresenceErrorType", DoNotGenerateAcw=true)]
	public sealed class PresenceErrorType : global::Java.Lang.Enum {
		/// <summary>
		/// Each constant has its own Register attribute naming the Java field, and the getter uses
		/// that same name as its lookup key.
		/// </summary>
		[global::Android.Runtime.Register ("BLE_UNSUPPORTED")]
		public static global::QuaviLia.Presence.PresenceErrorType BleUnsupported {
			get {
				// The static field is read again on every access. The key is the field name, a
				// dot, then the field's JNI type, and a typo in it only fails at run time.
				// GetObject turns the handle into a managed PresenceErrorType and takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("BLE_UNSUPPORTED.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("BLUETOOTH_INSUFFICIENT_PERMISSION")]
		public static global::QuaviLia.Presence.PresenceErrorType BluetoothInsufficientPermission {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("BLUETOOTH_INSUFFICIENT_PERMISSION.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("BLUETOOTH_IS_DISABLED")]
		public static global::QuaviLia.Presence.PresenceErrorType BluetoothIsDisabled {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("BLUETOOTH_IS_DISABLED.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("FAILED_TO_START_ADVERTISING")]
		public static global::QuaviLia.Presence.PresenceErrorType FailedToStartAdvertising {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("FAILED_TO_START_ADVERTISING.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INVALID_PAYLOAD_LENGTH")]
		public static global::QuaviLia.Presence.PresenceErrorType InvalidPayloadLength {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("INVALID_PAYLOAD_LENGTH.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INVALID_PRESENCE_IDENTIFIER_LENGTH")]
		public static global::QuaviLia.Presence.PresenceErrorType InvalidPresenceIdentifierLength {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("INVALID_PRESENCE_IDENTIFIER_LENGTH.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LOCATOR_ALREADY_STARTED")]
		public static global::QuaviLia.Presence.PresenceErrorType LocatorAlreadyStarted {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("LOCATOR_ALREADY_STARTED.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LOCATOR_NOT_STARTED")]
		public static global::QuaviLia.Presence.PresenceErrorType LocatorNotStarted {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (_members.StaticFields.GetObjectValue ("LOCATOR_NOT_STARTED.Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The new modifier hides the base class's class_ref, so code asking this type gets the
		/// handle of this Java class rather than the base one, resolved once through _members.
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
			// The runtime uses this property to route member lookups through this class's own
			// table instead of the base Java.Lang.Object table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this tells the base Java.Lang.Object which Java class
			// and which managed type this wrapper stands for.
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
		/// The runtime calls this activation constructor when it wraps an existing Java constant.
		/// The transfer argument says whether the new peer takes over the incoming reference.
		/// </summary>
		internal PresenceErrorType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This table is created once, when the type initializes. The JNI name must match the Java
		/// class exactly, or every field and method lookup through it fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/PresenceErrorType", typeof (PresenceErrorType));
		public unsafe string Description {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceErrorType']/method[@name='getDescription' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				// In the key, "()Ljava/lang/String;" means the method takes no arguments and
				// returns a String.
				const string __id = "getDescription.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a .NET string. TransferLocalRef makes
					// it release the local reference afterwards.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceErrorType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;", "")]
		public static unsafe global::QuaviLia.Presence.PresenceErrorType ValueOf (string? p0)
		{
			// NewString makes a Java copy of the name as a local reference. That reference belongs
			// to this method, which is why the finally frees it.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// A one-slot argument buffer on the stack. It is valid only while this method runs
				// and needs no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// This is a static call, so no instance is passed. For a Java enum, a name that
				// matches no constant makes valueOf throw, and that reaches .NET as a Java
				// exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceErrorType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs whether or not Java threw, so repeated calls do not pile up local
				// references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceErrorType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;", "")]
		public static unsafe global::QuaviLia.Presence.PresenceErrorType?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;", null);
				// GetArray builds a new managed array and wraps each Java element as a
				// PresenceErrorType. The cast is needed because GetArray returns a plain
				// System.Array.
				return (global::QuaviLia.Presence.PresenceErrorType?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::QuaviLia.Presence.PresenceErrorType));
			} finally {
			}
		}

	}
}
