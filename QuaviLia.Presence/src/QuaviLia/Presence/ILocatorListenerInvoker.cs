/*
 * Wraps a Java object that implements the locator listener interface, so managed code can call its
 * four callbacks through JNI. It also supplies the static entry points through which Java calls
 * managed implementations. The constructor checks the handle against the interface, then keeps a
 * global reference to the object's concrete class. Each outgoing call resolves its method ID on
 * that class once, packs its arguments into JValues and invokes the Java method. Incoming calls
 * reach the static n_ methods, which wrap the raw handles as managed peers and call the matching
 * interface method.
 */
using System;
using Android.Runtime;
using QuaviLia.Presence;
using Java.Interop;

namespace QuaviLia.Presence {
	/// <summary>
	/// DoNotGenerateAcw maps this type to the Java interface name without producing a Java callable
	/// wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/presence/LocatorListener", DoNotGenerateAcw=true)]
	internal class ILocatorListenerInvoker : global::Java.Lang.Object, global::QuaviLia.Presence.ILocatorListener {
		/// <summary>
		/// Peer metadata for the Java interface, shared by every instance; it supplies the
		/// interface class and the managed peer type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/LocatorListener", typeof (ILocatorListenerInvoker));

		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance. It is
		/// released in Dispose and is zero after disposal.
		/// </summary>
		nint class_ref;

		/// <summary>
		/// The interface's class handle, which Validate uses to type-check incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the object's concrete class rather than the interface, which is the class
			// used for method lookups.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a handle; transfer says whether the caller's reference is
		/// taken over or left with the caller.
		/// </summary>
		public static global::QuaviLia.Presence.ILocatorListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.ILocatorListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a mismatched handle throws before the
		/// base constructor wraps it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object does not implement the interface raises InvalidCastException,
			// and the message names the object's actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle), "com.belderel.quavilia.sdk.presence.LocatorListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting the reference and then zeroing it makes a second Dispose skip the delete
			// instead of freeing the same reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Order of steps: Validate checks the handle, the base constructor takes it as transfer
		/// says, and then the object's class is fetched.
		/// </summary>
		public ILocatorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference, and the local one is freed at once so
			// it does not take up a local-table slot.
			IntPtr local_ref  = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// A static field holds the delegate, so it is created once for all instances and stays
		/// reachable while the type is loaded.
		/// </summary>
		static Delegate? cb_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate on the first request and returns that same delegate
		/// afterwards.
		/// </summary>
		static Delegate GetOnEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_IHandler ()
		{
			if (cb_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I == null)
				cb_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I);
			return cb_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I;
		}

		/// <summary>
		/// Entry point for Java calls to onEvent on a managed implementation. Both handles are
		/// wrapped with DoNotTransfer because the references belong to the JNI call, and the int is
		/// forwarded unchanged.
		/// </summary>
		static void n_OnEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I (IntPtr jnienv, IntPtr native__this, IntPtr native_locator, int type)
		{
			var __this = global::Java.Lang.Object.GetObject<ILocatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero locator handle yields a null managed locator despite the null-forgiving
			// operator.
			var locator = global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (native_locator, JniHandleOwnership.DoNotTransfer)!;
			__this.OnEvent (locator, type);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance after the first call; zero means it has not been resolved
		/// yet.
		/// </summary>
		IntPtr id_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I;
		public unsafe void OnEvent (global::QuaviLia.Presence.PresenceLocator? locator, int type)
		{
			// Resolved on class_ref with the exact JNI signature, so changing the Java method's
			// parameters means changing this string as well.
			if (id_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I == IntPtr.Zero)
				id_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I = JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;I)V");
			// Two stack slots in signature order: the locator reference, then the int.
			JValue* __args = stackalloc JValue [2];
			// A null locator is sent as a zero handle, which Java receives as null.
			__args [0] = new JValue (locator == null ? IntPtr.Zero : ((global::Java.Lang.Object) locator).Handle);
			__args [1] = new JValue (type);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onEvent_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_I, __args);
		}

		static Delegate? cb_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_;
#pragma warning disable 0169
		static Delegate GetOnFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_Handler ()
		{
			if (cb_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_ == null)
				cb_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_);
			return cb_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_;
		}

		/// <summary>
		/// Same pattern as n_OnEvent, except that the third handle is wrapped as the managed
		/// SdkError type before dispatch.
		/// </summary>
		static void n_OnFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locator, IntPtr native_sdkError)
		{
			var __this = global::Java.Lang.Object.GetObject<ILocatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var locator = global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (native_locator, JniHandleOwnership.DoNotTransfer)!;
			var sdkError = global::Java.Lang.Object.GetObject<global::QuaviLia.Data.SdkError> (native_sdkError, JniHandleOwnership.DoNotTransfer)!;
			__this.OnFailure (locator, sdkError);
		}
#pragma warning restore 0169

		IntPtr id_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_;
		public unsafe void OnFailure (global::QuaviLia.Presence.PresenceLocator? locator, global::QuaviLia.Data.SdkError? sdkError)
		{
			// The signature names both parameter classes; the ID is cached per instance like the
			// onEvent one.
			if (id_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_ == IntPtr.Zero)
				id_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_ = JNIEnv.GetMethodID (class_ref, "onFailure", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;Lcom/belderel/quavilia/sdk/data/common/SdkError;)V");
			// Both slots hold references, and each null argument becomes a zero handle.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (locator == null ? IntPtr.Zero : ((global::Java.Lang.Object) locator).Handle);
			__args [1] = new JValue (sdkError == null ? IntPtr.Zero : ((global::Java.Lang.Object) sdkError).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onFailure_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Lcom_belderel_quavilia_sdk_data_common_SdkError_, __args);
		}

		static Delegate? cb_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
#pragma warning disable 0169
		static Delegate GetOnStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Handler ()
		{
			if (cb_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ == null)
				cb_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_);
			return cb_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
		}

		/// <summary>
		/// Single-argument entry point for onStarted; the locator is wrapped without taking
		/// ownership of its reference.
		/// </summary>
		static void n_OnStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locator)
		{
			var __this = global::Java.Lang.Object.GetObject<ILocatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var locator = global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (native_locator, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStarted (locator);
		}
#pragma warning restore 0169

		IntPtr id_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
		public unsafe void OnStarted (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			if (id_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ == IntPtr.Zero)
				id_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ = JNIEnv.GetMethodID (class_ref, "onStarted", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V");
			// One slot, because onStarted takes only the locator.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (locator == null ? IntPtr.Zero : ((global::Java.Lang.Object) locator).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onStarted_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_, __args);
		}

		static Delegate? cb_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
#pragma warning disable 0169
		static Delegate GetOnStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_Handler ()
		{
			if (cb_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ == null)
				cb_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_);
			return cb_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
		}

		/// <summary>
		/// Entry point for onStopped, following the same steps as n_OnStarted.
		/// </summary>
		static void n_OnStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locator)
		{
			var __this = global::Java.Lang.Object.GetObject<ILocatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var locator = global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (native_locator, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStopped (locator);
		}
#pragma warning restore 0169

		IntPtr id_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_;
		public unsafe void OnStopped (global::QuaviLia.Presence.PresenceLocator? locator)
		{
			if (id_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ == IntPtr.Zero)
				id_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_ = JNIEnv.GetMethodID (class_ref, "onStopped", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V");
			// One slot for the locator; null becomes a zero handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (locator == null ? IntPtr.Zero : ((global::Java.Lang.Object) locator).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onStopped_Lcom_belderel_quavilia_sdk_presence_PresenceLocator_, __args);
		}

	}
}
