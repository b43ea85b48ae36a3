/*
 * Wraps the Java class io/branch/referral/BranchContentUrlBuilder so .NET code can set up and
 * request content URLs through JNI. Each public member turns its managed arguments into JNI values
 * and calls the Java method of the same name through the shared _members table. It then turns the
 * Java result back into a managed string or Java.Lang.Object, freeing any local references it made
 * in a finally block. The paired cb_, Get…Handler and n_ members carry calls the other way: when
 * Java invokes one of these methods on an object whose managed type overrides it, n_ finds the
 * managed peer and forwards the call. The builder methods return plain Java.Lang.Object, so
 * reaching builder members on a result needs a cast.
 */
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
	/// <summary>
	/// DoNotGenerateAcw maps this managed type onto the existing Java class instead of having a
	/// separate Java wrapper class emitted for it.
	/// </summary>
	[global::Android.Runtime.Register("io/branch/referral/BranchContentUrlBuilder", DoNotGenerateAcw = true)]
	public class BranchContentUrlBuilder : global::IO.Branch.Referral.BranchUrlBuilder
	{
		/// <summary>
		/// One table per Java class, shared by all instances; each call below finds its JNI method
		/// ID here by the "name.signature" string held in its __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/BranchContentUrlBuilder", typeof (BranchContentUrlBuilder));

		/// <summary>
		/// The new modifier hides the base class's class_ref, so code in this assembly gets the
		/// handle of this Java class and not of BranchUrlBuilder.
		/// </summary>
		internal new static nint class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;
        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over the incoming reference or only borrows it.
        /// </summary>
        protected BranchContentUrlBuilder(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe BranchContentUrlBuilder(global::Android.Content.Context? context, string? channel) : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, as when Java created the
			// object and the runtime is building its managed side; creating a second Java instance
			// would then be wrong.
			if (Handle != global::System.IntPtr.Zero)
				return;
			// A null channel yields a zero handle, which Java receives as null.
			var native_channel = JNIEnv.NewString (channel);
			const string __id = "(Landroid/content/Context;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The cast to Java.Lang.Object is how the context's handle is reached; a null
				// context is passed as Java null.
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_channel);
				// StartCreateInstance uses the runtime type, so a managed subclass gets its own
				// Java subclass. SetHandle must come before FinishCreateInstance, which finishes
				// construction against this wrapper's reference.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs even if construction throws. KeepAlive stops the context wrapper from being
				// collected, and its Java reference freed, before the JNI call has used its
				// handle.
				JNIEnv.DeleteLocalRef (native_channel);
				global::System.GC.KeepAlive (context);
			}
		}


		/// <summary>
		/// Built on first request by the handler below and reused after that; the runtime finds the
		/// handler through the name given in ContentUrl's Register attribute when a managed
		/// subclass overrides it.
		/// </summary>
		static global::System.Delegate? cb_getContentUrl;
#pragma warning disable 0169
		static global::System.Delegate GetGetContentUrlHandler ()
		{
			if (cb_getContentUrl == null)
				cb_getContentUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContentUrl);
			return cb_getContentUrl;
		}

		/// <summary>
		/// Entered from Java: DoNotTransfer is used because Java still owns native__this. The
		/// managed string goes back as a new local reference, which Java then owns.
		/// </summary>
		static nint n_GetContentUrl (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ContentUrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java's getContentUrl; nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe string? ContentUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='getContentUrl' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getContentUrl", "()Ljava/lang/String;", "GetGetContentUrlHandler")]
			get {
				const string __id = "getContentUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString free the returned reference after copying the
				// text; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static global::System.Delegate? cb_addParameters_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static global::System.Delegate GetAddParameters_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_addParameters_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_addParameters_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_AddParameters_Ljava_lang_String_Ljava_lang_Object_);
			return cb_addParameters_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Both incoming Java arguments are read without taking ownership. The ! only silences
		/// nullability checks, so a Java null still arrives as null.
		/// </summary>
		static nint n_AddParameters_Ljava_lang_String_Ljava_lang_Object_ (nint jnienv, nint native__this, nint native_p0, nint native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddParameters (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='addParameters' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("addParameters", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", "GetAddParameters_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public override unsafe global::Java.Lang.Object? AddParameters (string? p0, global::Java.Lang.Object? p1)
		{
			// Example: AddParameters("k", value) sends a new Java string for "k" and value's
			// existing handle; a null value is sent as Java null.
			var native_p0 = JNIEnv.NewString (p0);
			const string __id = "addParameters.(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : p1.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes over the returned local reference; a null Java result comes
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The string this method made is freed here. KeepAlive holds p1 until Java has
				// used its handle.
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		static global::System.Delegate? cb_addTag_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetAddTag_Ljava_lang_String_Handler ()
		{
			if (cb_addTag_Ljava_lang_String_ == null)
				cb_addTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTag_Ljava_lang_String_);
			return cb_addTag_Ljava_lang_String_;
		}

		static nint n_AddTag_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddTag (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='addTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("addTag", "(Ljava/lang/String;)Ljava/lang/Object;", "GetAddTag_Ljava_lang_String_Handler")]
		public override unsafe global::Java.Lang.Object? AddTag (string? p0)
		{
			// Only one string argument, so only native_p0 needs freeing and there is no managed
			// object to keep alive.
			var native_p0 = JNIEnv.NewString (p0);
			const string __id = "addTag.(Ljava/lang/String;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_addTags_Ljava_util_List_;
#pragma warning disable 0169
		static global::System.Delegate GetAddTags_Ljava_util_List_Handler ()
		{
			if (cb_addTags_Ljava_util_List_ == null)
				cb_addTags_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTags_Ljava_util_List_);
			return cb_addTags_Ljava_util_List_;
		}

		static nint n_AddTags_Ljava_util_List_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming java.util.List is wrapped as a JavaList without taking ownership, and
			// passed to AddTags as an IList.
			var p0 = global::Android.Runtime.JavaList.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='addTags' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("addTags", "(Ljava/util/List;)Ljava/lang/Object;", "GetAddTags_Ljava_util_List_Handler")]
		public virtual unsafe global::Java.Lang.Object? AddTags (global::System.Collections.IList? p0)
		{
			// p0 becomes a Java list reference that this method owns and frees in the finally;
			// KeepAlive holds the managed list until the call returns.
			var native_p0 = global::Android.Runtime.JavaList.ToLocalJniHandle (p0);
			const string __id = "addTags.(Ljava/util/List;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		static global::System.Delegate? cb_generateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_;
#pragma warning disable 0169
		static global::System.Delegate GetGenerateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_Handler ()
		{
			if (cb_generateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ == null)
				cb_generateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GenerateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_);
			return cb_generateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_;
		}

		static void n_GenerateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ (nint jnienv, nint native__this, nint native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming handle is resolved as the listener interface, so an override receives
			// the same type a managed caller passes.
			var callback = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch.IBranchLinkCreateListener> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			__this.GenerateContentUrl (callback);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='generateContentUrl' and count(parameter)=1 and parameter[1][@type='io.branch.referral.Branch.BranchLinkCreateListener']]"
		[global::Android.Runtime.Register ("generateContentUrl", "(Lio/branch/referral/Branch$BranchLinkCreateListener;)V", "GetGenerateContentUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_Handler")]
		public virtual unsafe void GenerateContentUrl (global::IO.Branch.Referral.AndroidNativeBranch.IBranchLinkCreateListener? callback)
		{
			const string __id = "generateContentUrl.(Lio/branch/referral/Branch$BranchLinkCreateListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A listener that does not derive from Java.Lang.Object fails this cast with
				// InvalidCastException before Java is called.
				__args [0] = new JniArgumentValue ((callback == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Void call, so there is no result to convert; only the callback has to be kept
				// alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		static global::System.Delegate? cb_setDefaultToLongUrl_Z;
#pragma warning disable 0169
		static global::System.Delegate GetSetDefaultToLongUrl_ZHandler ()
		{
			if (cb_setDefaultToLongUrl_Z == null)
				cb_setDefaultToLongUrl_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetDefaultToLongUrl_Z);
			return cb_setDefaultToLongUrl_Z;
		}

		/// <summary>
		/// The JNI boolean arrives as a managed bool, so no conversion or reference handling is
		/// needed before calling the override.
		/// </summary>
		static nint n_SetDefaultToLongUrl_Z (nint jnienv, nint native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchContentUrlBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDefaultToLongUrl (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchContentUrlBuilder']/method[@name='setDefaultToLongUrl' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setDefaultToLongUrl", "(Z)Ljava/lang/Object;", "GetSetDefaultToLongUrl_ZHandler")]
		public override unsafe global::Java.Lang.Object? SetDefaultToLongUrl (bool p0)
		{
			const string __id = "setDefaultToLongUrl.(Z)Ljava/lang/Object;";
			// No try/finally: a single bool argument creates no JNI reference that would need
			// freeing.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
