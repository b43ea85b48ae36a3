/*
 * Makes two Java types usable from .NET. NotifyError is an SDK error derived from GenericSdkError
 * and built from a NotifyErrorType. NotifyErrorType is a Java enum whose constants, description,
 * valueOf and values are reached through JNI. Each type has its own static _members table naming
 * its Java class, and no state is kept on the managed side. A caller can read a constant such as
 * NotEnabled and pass it to the NotifyError constructor to get an error for that case.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Notify.Data.Error {
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/data/error/NotifyError", DoNotGenerateAcw=true)]
	public sealed partial class NotifyError : global::QuaviLia.Data.GenericSdkError {
		/// <summary>
		/// JNI handle of the Java NotifyError class.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime uses this class handle and managed type as the reference point for the
		/// NotifyError binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java NotifyError, for example one returned from Java code; transfer
		/// sets who releases the reference.
		/// </summary>
		internal NotifyError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		/// <summary>
		/// The only public constructor takes an error type, so each NotifyError created from .NET
		/// carries one, or a Java null if p0 is null.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;)V", "")]
		public unsafe NotifyError (global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? p0) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this wrapper.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null type becomes a zero handle, so Java receives null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java object is allocated first, bound to this wrapper by SetHandle, and only
				// then constructed with the error type by FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;)V", this, __args);
			} finally {
				// Keeps the type wrapper alive until the JNI calls are done, so its reference
				// stays valid.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Binds the Java class name to NotifyError for every lookup above.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/data/error/NotifyError", typeof (NotifyError));
	}
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/data/error/NotifyErrorType", DoNotGenerateAcw=true)]
	public sealed partial class NotifyErrorType : global::Java.Lang.Enum {

		/// <summary>
		/// Reads the Java enum constant through JNI on every access and wraps the returned local
		/// reference; no managed copy is cached.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("LOCATION_UNAVAILABLE")]
		public static global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? LocationUnavailable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?> (_members.StaticFields.GetObjectValue ("LOCATION_UNAVAILABLE.Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same per-access lookup for the NOT_ENABLED constant.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("NOT_ENABLED")]
		public static global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? NotEnabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?> (_members.StaticFields.GetObjectValue ("NOT_ENABLED.Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("NO_LOCATION_PERMISSION")]
		public static global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? NoLocationPermission {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?> (_members.StaticFields.GetObjectValue ("NO_LOCATION_PERMISSION.Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The property name is the Java constant name in Pascal case; ValueOf still needs the Java
		/// form, "REACHED_THE_MAXIMUM_NUMBER_OF_SITES".
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("REACHED_THE_MAXIMUM_NUMBER_OF_SITES")]
		public static global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? ReachedTheMaximumNumberOfSites {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?> (_members.StaticFields.GetObjectValue ("REACHED_THE_MAXIMUM_NUMBER_OF_SITES.Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI handle of the Java enum class, separate from the one NotifyError uses.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle and managed type that the runtime uses as the reference point for the enum
		/// binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The enum has no public constructor here, so instances only come from Java through this
		/// wrapping constructor.
		/// </summary>
		internal NotifyErrorType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls getDescription on every read. GetString copies the Java string into a managed
		/// string and releases the local reference; a Java null gives null.
		/// </summary>
		public unsafe string? Description {
			[global::Android.Runtime.RegisterAttribute ("getDescription", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDescription.()Ljava/lang/String;", this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType? ValueOf (string? p0)
		{
			// Creates a Java string local reference for the name; the finally block deletes it
			// whether or not the call throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java's Enum.valueOf needs the exact constant name, e.g. "NOT_ENABLED", not the
				// managed name "NotEnabled". An unknown name makes Java throw
				// IllegalArgumentException, which surfaces as a managed exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/belderel/quavilia/sdk/notify/data/error/NotifyErrorType;", null);
				// Java's values returns a new array of every constant. GetArray copies it into a
				// managed array of wrappers and takes over the array's local reference.
				return (global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Belderel.Quavilia.Sdk.Notify.Data.Error.NotifyErrorType));
			} finally {
			}
		}

		/// <summary>
		/// Binds the Java enum class name to NotifyErrorType; the constants, Description, ValueOf
		/// and Values all resolve through it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/data/error/NotifyErrorType", typeof (NotifyErrorType));
	}
}
