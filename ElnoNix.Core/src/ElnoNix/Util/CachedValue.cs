/*
 * Lets C# store a value with an expiry time, read it back and expire it, with each call going
 * through JNI to the Java method of the same signature. Calls also run the other way: each static
 * n_ callback, reached through the handler named in its Register attribute, finds the managed peer
 * for a Java object and runs its virtual method, so C# overrides take effect. All members share
 * the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util {
	/// <summary>
	/// Managed peer for the Java class com/elnonix/util/CachedValue. Calls go through JNI to the
	/// Java object, and the registered handlers let Java reach C# overrides.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/util/CachedValue", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public class CachedValue : global::Java.Lang.Object {

		// Caches the JNI class and method IDs for this Java class, keyed by the signature strings
		// used below.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/util/CachedValue", typeof (CachedValue));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists; transfer says whether this peer takes over the
		// given reference.
		protected CachedValue (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CachedValue () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when this peer is being made for an existing Java object,
			// so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Start makes the Java object for the runtime type, SetHandle binds it to this peer
			// and takes over its local reference, and Finish runs the Java constructor with the
			// same signature; the handle must be set between the two.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/elnonix/util/Clock;)V", "")]
		public unsafe CachedValue (global::ElnoNix.Util.Clock? clock) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null clock goes as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((clock == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clock).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcom/elnonix/util/Clock;)V", this.GetType (), __args);
							SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/elnonix/util/Clock;)V", this, __args);
			} finally {
				// Keeps the clock wrapper reachable until the JNI call returns, so its handle is
				// not released mid-call.
				global::System.GC.KeepAlive (clock);
			}
		}

		// Created on first request and reused afterwards.
		static Delegate? cb_expire;

		static Delegate GetExpireHandler ()
		{
			if (cb_expire is null)
				cb_expire = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Expire);
			return cb_expire;
		}

		static void n_Expire (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::ElnoNix.Util.CachedValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Expire ();
		}

		[global::Android.Runtime.Register ("expire", "()V", "GetExpireHandler")]
		public virtual unsafe void Expire ()
		{
			// From a C# subclass the call goes non-virtually to the Java implementation, so an
			// override that calls base.Expire() does not loop back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("expire.()V", this, null);
		}

		static Delegate? cb_expireIf_Landroidx_core_util_Predicate_;

		static Delegate GetExpireIf_Landroidx_core_util_Predicate_Handler ()
		{
			if (cb_expireIf_Landroidx_core_util_Predicate_ is null)
				cb_expireIf_Landroidx_core_util_Predicate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ExpireIf_Landroidx_core_util_Predicate_);
			return cb_expireIf_Landroidx_core_util_Predicate_;
		}

		static void n_ExpireIf_Landroidx_core_util_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_predicate)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Util.CachedValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer leaves the incoming reference owned by the Java caller.
			var predicate = global::Java.Lang.Object.GetObject<global::AndroidX.Core.Util.IPredicate> (native_predicate, JniHandleOwnership.DoNotTransfer)!;
			__this.ExpireIf (predicate);
		}

		[global::Android.Runtime.Register ("expireIf", "(Landroidx/core/util/Predicate;)V", "GetExpireIf_Landroidx_core_util_Predicate_Handler")]
		public virtual unsafe void ExpireIf (global::AndroidX.Core.Util.IPredicate? predicate)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast fails for a predicate that is not a Java-backed object; null becomes
				// Java null.
				__args [0] = new JniArgumentValue ((predicate == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) predicate).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expireIf.(Landroidx/core/util/Predicate;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (predicate);
			}
		}

		static Delegate? cb_get;

		static Delegate GetGetHandler ()
		{
			if (cb_get is null)
				cb_get = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Get);
			return cb_get;
		}

		static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
		{
			// Gives Java a new local reference to the result, or a zero handle when Get returns
			// null.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::ElnoNix.Util.CachedValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Get ());
		}

		[global::Android.Runtime.Register ("get", "()Ljava/lang/Object;", "GetGetHandler")]
		public virtual unsafe global::Java.Lang.Object? Get ()
		{
			const string __id = "get.()Ljava/lang/Object;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The wrapper takes over the returned local reference; a null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_set_Ljava_lang_Object_J;

		static Delegate GetSet_Ljava_lang_Object_JHandler ()
		{
			if (cb_set_Ljava_lang_Object_J is null)
				cb_set_Ljava_lang_Object_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_Set_Ljava_lang_Object_J);
			return cb_set_Ljava_lang_Object_J;
		}

		static void n_Set_Ljava_lang_Object_J (IntPtr jnienv, IntPtr native__this, IntPtr native_value, long expiryDateMs)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Util.CachedValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Set (value, expiryDateMs);
		}

		[global::Android.Runtime.Register ("set", "(Ljava/lang/Object;J)V", "GetSet_Ljava_lang_Object_JHandler")]
		public virtual unsafe void Set (global::Java.Lang.Object value, long expiryDateMs)
		{
			const string __id = "set.(Ljava/lang/Object;J)V";

			// This method owns the local reference it creates here, so the finally block deletes
			// it whether or not the Java call throws.
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_value);
				__args [1] = new JniArgumentValue (expiryDateMs);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (value);
			}
		}

	}
}
