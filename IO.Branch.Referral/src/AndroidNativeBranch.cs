/*
 * Binds the Java Branch methods for sessions, rewards, logout, network notice, install-referrer
 * completion and branch-view events to managed code, in both directions. Managed callers use the
 * public virtual methods. These pack each argument into a stack buffer of JniArgumentValue, either
 * as a raw JNI handle or as a primitive, and invoke the Java method through _members by a key made
 * of its name and JNI signature. Java calls to the same methods reach managed overrides through
 * the n_ static trampolines, which turn JNI handles back into managed objects and call the virtual
 * method. Each trampoline is handed to the runtime by a Get...Handler method named in the Register
 * attribute; that method builds the delegate on first call and caches it in a static cb_ field.
 * The two public static methods carry an empty connector, so Java has no path back into managed
 * code for them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	public partial class AndroidNativeBranch : global::Java.Lang.Object, global::IO.Branch.Referral.BranchViewHandler.IBranchViewEvents {
#pragma warning disable 0169
		/// <summary>
		/// Connector for the one-argument InitSessionWithData. The runtime finds it by the name
		/// given in that method's Register attribute and registers the returned delegate as the
		/// native implementation Java calls.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetInitSessionWithData_Landroid_net_Uri_Handler ()
		{
			// The delegate is created on first request and reused afterwards. Holding it in a
			// static field also keeps it reachable, so the GC cannot collect it while native code
			// still holds a pointer to it. The cast picks the marshal shape: two pointers (JNI env
			// and this), one reference argument (L) and a boolean return (Z), matching
			// (Landroid/net/Uri;)Z.
			if (cb_initSessionWithData_Landroid_net_Uri_ == null)
				cb_initSessionWithData_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InitSessionWithData_Landroid_net_Uri_);
			return cb_initSessionWithData_Landroid_net_Uri_;
		}

		/// <summary>
		/// Entered from Java when initSessionWithData(Uri) is called on this object's Java peer, so
		/// a managed override of InitSessionWithData runs.
		/// </summary>
		[global::System.Obsolete]
		static bool n_InitSessionWithData_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			// DoNotTransfer leaves the JNI references owned by the calling frame, so the wrappers
			// do not delete them. The trailing ! only silences the nullable warning and adds no
			// runtime check.
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero handle for data yields null here, and that null is passed on unchanged to
			// InitSessionWithData.
			global::Android.Net.Uri? data = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_data, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.InitSessionWithData (data);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's initSessionWithData(Uri) and returns its boolean. When Java makes the same
		/// call, the n_ trampoline above reaches an override of this method.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[Register ("initSessionWithData", "(Landroid/net/Uri;)Z", "GetInitSessionWithData_Landroid_net_Uri_Handler")]
		public virtual unsafe bool InitSessionWithData (global::Android.Net.Uri? data)
		{
			try {
				// The buffer has one slot per Java parameter. It lives on the stack and is
				// released when the method returns, so a call makes no heap allocation for its
				// arguments.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Uri reaches Java as a null reference (IntPtr.Zero). Otherwise the
				// wrapper's existing Java handle is passed, not a new Java object.
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				// The key is the Java method name, a dot, and the JNI signature; it is used to
				// look up the method on the Java class. The Java method's return value is handed
				// back as is.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("initSessionWithData.(Landroid/net/Uri;)Z", this, __args);
				return __rm;
			} finally {
				// The buffer holds only the raw handle, which the GC does not track. Without this
				// call the Uri wrapper could be collected and its handle released while the Java
				// call is still running. Because it sits in finally, the wrapper is kept alive on
				// exceptions too.
				GC.KeepAlive (data);
			}
		}

#pragma warning disable 0169
		[global::System.Obsolete]
		static Delegate GetInitSessionWithData_Landroid_net_Uri_Landroid_app_Activity_Handler ()
		{
			// Same caching as above, with the marshal shape PPLL_Z: env, this, two reference
			// arguments (Uri, Activity) and a boolean return.
			if (cb_initSessionWithData_Landroid_net_Uri_Landroid_app_Activity_ == null)
				cb_initSessionWithData_Landroid_net_Uri_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_InitSessionWithData_Landroid_net_Uri_Landroid_app_Activity_);
			return cb_initSessionWithData_Landroid_net_Uri_Landroid_app_Activity_;
		}

		[global::System.Obsolete]
		static bool n_InitSessionWithData_Landroid_net_Uri_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_activity)
		{
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? data = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_data, JniHandleOwnership.DoNotTransfer);
			// Activity comes back as null when Java passes null, just as data does, and both go on
			// unchecked to the managed overload.
			global::Android.App.Activity? activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.InitSessionWithData (data, activity);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Java signature (Landroid/net/Uri;Landroid/app/Activity;)Z selects this overload over
		/// the one-argument overload of the same Java name.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[Register ("initSessionWithData", "(Landroid/net/Uri;Landroid/app/Activity;)Z", "GetInitSessionWithData_Landroid_net_Uri_Landroid_app_Activity_Handler")]
		public virtual unsafe bool InitSessionWithData (global::Android.Net.Uri? data, global::Android.App.Activity? activity)
		{
			try {
				// Slot order must follow the signature: slot 0 is the Uri and slot 1 the Activity.
				// Swapping them would pass objects of the wrong type to Java.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [1] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("initSessionWithData.(Landroid/net/Uri;Landroid/app/Activity;)Z", this, __args);
				return __rm;
			} finally {
				// Both wrappers are kept alive until the call returns, because each is referenced
				// in the buffer only by its raw handle.
				GC.KeepAlive (data);
				GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// The connector string is empty, so no Java-to-managed registration exists for this
		/// method; it only calls from managed code into Java.
		/// </summary>
		[Register ("isAutoDeepLinkLaunch", "(Landroid/app/Activity;)Z", "")]
		public static unsafe bool IsAutoDeepLinkLaunch (global::Android.App.Activity? activity)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// This is a static call: StaticMethods is used and no instance is passed, so the
				// method runs on the Java class itself.
				bool __rm = _members.StaticMethods.InvokeBooleanMethod ("isAutoDeepLinkLaunch.(Landroid/app/Activity;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// Same pattern as IsAutoDeepLinkLaunch, with a Context argument; a null context reaches
		/// Java as a null reference.
		/// </summary>
		[Register ("isInstantApp", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsInstantApp (global::Android.Content.Context? context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				bool __rm = _members.StaticMethods.InvokeBooleanMethod ("isInstantApp.(Landroid/content/Context;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the parameterless LoadRewards. The shape PP_V has only the env and this
		/// pointers and a void return, matching ()V.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetLoadRewardsHandler ()
		{
			if (cb_loadRewards == null)
				cb_loadRewards = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadRewards);
			return cb_loadRewards;
		}

		[global::System.Obsolete]
		static void n_LoadRewards (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadRewards ();
		}
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		[Register ("loadRewards", "()V", "GetLoadRewardsHandler")]
		public virtual unsafe void LoadRewards ()
		{
			// There are no Java arguments, so null is passed instead of an argument buffer and
			// nothing needs to be kept alive.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("loadRewards.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Unlike the InitSessionWithData and LoadRewards connectors, this connector and its
		/// trampoline carry no Obsolete attribute, in line with the Logout method, which has none.
		/// </summary>
		static Delegate GetLogoutHandler ()
		{
			if (cb_logout == null)
				cb_logout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Logout);
			return cb_logout;
		}

		static void n_Logout (IntPtr jnienv, IntPtr native__this)
		{
			// Here the local is typed nullable and the ! sits on the call below; in either form no
			// null check happens at run time.
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.Logout ();
		}
#pragma warning restore 0169

		[Register ("logout", "()V", "GetLogoutHandler")]
		public virtual unsafe void Logout ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("logout.()V", this, null);
		}

#pragma warning disable 0169
		[global::System.Obsolete]
		static Delegate GetLoadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_Handler ()
		{
			if (cb_loadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_ == null)
				cb_loadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_LoadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_);
			return cb_loadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_;
		}

		[global::System.Obsolete]
		static void n_LoadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener handle is unwrapped to the managed interface type; a zero handle gives
			// null.
			global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralStateChangedListener? _callback = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralStateChangedListener> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.LoadRewards (_callback);
		}
#pragma warning restore 0169

		/// <summary>
		/// The $ in Branch$BranchReferralStateChangedListener is JNI notation for a nested Java
		/// type, bound here to AndroidNativeBranch.IBranchReferralStateChangedListener.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[Register ("loadRewards", "(Lio/branch/referral/Branch$BranchReferralStateChangedListener;)V", "GetLoadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_Handler")]
		public virtual unsafe void LoadRewards (global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralStateChangedListener? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener is cast to Java.Lang.Object to read its Handle. An implementation
				// that does not derive from Java.Lang.Object makes this cast throw
				// InvalidCastException before Java is called.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadRewards.(Lio/branch/referral/Branch$BranchReferralStateChangedListener;)V", this, __args);
			} finally {
				GC.KeepAlive (callback);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for Logout with a listener. Its shape PPL_V has one reference argument and a
		/// void return.
		/// </summary>
		static Delegate GetLogout_Lio_branch_referral_Branch_LogoutStatusListener_Handler ()
		{
			if (cb_logout_Lio_branch_referral_Branch_LogoutStatusListener_ == null)
				cb_logout_Lio_branch_referral_Branch_LogoutStatusListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Logout_Lio_branch_referral_Branch_LogoutStatusListener_);
			return cb_logout_Lio_branch_referral_Branch_LogoutStatusListener_;
		}

		static void n_Logout_Lio_branch_referral_Branch_LogoutStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Branch.Referral.AndroidNativeBranch.ILogoutStatusListener? _callback = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch.ILogoutStatusListener> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this!.Logout (_callback);
		}
#pragma warning restore 0169

		[Register ("logout", "(Lio/branch/referral/Branch$LogoutStatusListener;)V", "GetLogout_Lio_branch_referral_Branch_LogoutStatusListener_Handler")]
		public virtual unsafe void Logout (global::IO.Branch.Referral.AndroidNativeBranch.ILogoutStatusListener? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As with LoadRewards(listener), a null callback is sent to Java as a null
				// reference, and the same Java.Lang.Object cast applies otherwise.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("logout.(Lio/branch/referral/Branch$LogoutStatusListener;)V", this, __args);
			} finally {
				GC.KeepAlive (callback);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Parameterless void connector with the same PP_V shape as GetLogoutHandler; its
		/// trampoline only unwraps this and forwards the call.
		/// </summary>
		static Delegate GetNotifyNetworkAvailableHandler ()
		{
			if (cb_notifyNetworkAvailable == null)
				cb_notifyNetworkAvailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_NotifyNetworkAvailable);
			return cb_notifyNetworkAvailable;
		}

		static void n_NotifyNetworkAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.NotifyNetworkAvailable ();
		}
#pragma warning restore 0169

		[Register ("notifyNetworkAvailable", "()V", "GetNotifyNetworkAvailableHandler")]
		public virtual unsafe void NotifyNetworkAvailable ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("notifyNetworkAvailable.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetOnAdsParamsFetchFinishedHandler ()
		{
			if (cb_onAdsParamsFetchFinished == null)
				cb_onAdsParamsFetchFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAdsParamsFetchFinished);
			return cb_onAdsParamsFetchFinished;
		}

		static void n_OnAdsParamsFetchFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.OnAdsParamsFetchFinished ();
		}
#pragma warning restore 0169

		[Register ("onAdsParamsFetchFinished", "()V", "GetOnAdsParamsFetchFinishedHandler")]
		public virtual unsafe void OnAdsParamsFetchFinished ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onAdsParamsFetchFinished.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// First of the string-argument methods. The PPLL_V shape treats each java.lang.String as a
		/// reference argument.
		/// </summary>
		static Delegate GetOnBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_);
			return cb_onBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_branchViewID)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString builds a managed string from the Java string. The ! removes the
			// nullable warning only, so action is still null if Java passes null.
			string? action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer)!;
			string? branchViewID = JNIEnv.GetString (native_branchViewID, JniHandleOwnership.DoNotTransfer)!;
			__this!.OnBranchViewAccepted (action, branchViewID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java strings cannot reuse an existing wrapper handle the way object arguments do, so
		/// this method creates new Java strings for each call.
		/// </summary>
		[Register ("onBranchViewAccepted", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnBranchViewAccepted (string? action, string? branchViewID)
		{
			// Each NewString creates a Java string and a JNI local reference to it. Both are
			// created before the try, so the finally can release them.
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_branchViewID = JNIEnv.NewString (branchViewID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_action);
				__args [1] = new JniArgumentValue (native_branchViewID);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onBranchViewAccepted.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Local references are deleted in finally, on success and on exception, because
				// they occupy the thread's limited local reference table until released. No
				// GC.KeepAlive is needed, since no managed wrapper backs these handles.
				JNIEnv.DeleteLocalRef (native_action);
				JNIEnv.DeleteLocalRef (native_branchViewID);
			}
		}

#pragma warning disable 0169
		static Delegate GetOnBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_);
			return cb_onBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_branchViewID)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer)!;
			string? branchViewID = JNIEnv.GetString (native_branchViewID, JniHandleOwnership.DoNotTransfer)!;
			__this!.OnBranchViewCancelled (action, branchViewID);
		}
#pragma warning restore 0169

		[Register ("onBranchViewCancelled", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnBranchViewCancelled (string? action, string? branchViewID)
		{
			// Same flow as OnBranchViewAccepted; only the Java method name differs.
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_branchViewID = JNIEnv.NewString (branchViewID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_action);
				__args [1] = new JniArgumentValue (native_branchViewID);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onBranchViewCancelled.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_action);
				JNIEnv.DeleteLocalRef (native_branchViewID);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The shape PPILL_V places a Java int (I) after the two pointers and before the two string
		/// references, matching (ILjava/lang/String;Ljava/lang/String;)V.
		/// </summary>
		static Delegate GetOnBranchViewError_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onBranchViewError_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_onBranchViewError_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_OnBranchViewError_ILjava_lang_String_Ljava_lang_String_);
			return cb_onBranchViewError_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// errorCode arrives as a plain int and needs no unwrapping; only the two strings go
		/// through JNIEnv.GetString.
		/// </summary>
		static void n_OnBranchViewError_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_errorMsg, IntPtr native_action)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? errorMsg = JNIEnv.GetString (native_errorMsg, JniHandleOwnership.DoNotTransfer)!;
			string? action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer)!;
			__this!.OnBranchViewError (errorCode, errorMsg, action);
		}
#pragma warning restore 0169

		[Register ("onBranchViewError", "(ILjava/lang/String;Ljava/lang/String;)V", "GetOnBranchViewError_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnBranchViewError (int errorCode, string? errorMsg, string? action)
		{
			IntPtr native_errorMsg = JNIEnv.NewString (errorMsg);
			IntPtr native_action = JNIEnv.NewString (action);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Primitive ints go into the buffer by value. For example, errorCode 5 with
				// strings "m" and "a" gives slot 0 = 5, and slots 1 and 2 hold the two new local
				// string references.
				__args [0] = new JniArgumentValue (errorCode);
				__args [1] = new JniArgumentValue (native_errorMsg);
				__args [2] = new JniArgumentValue (native_action);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onBranchViewError.(ILjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the two string references are released; the int slot holds no reference.
				JNIEnv.DeleteLocalRef (native_errorMsg);
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same PPLL_V shape and caching as the accepted and cancelled connectors.
		/// </summary>
		static Delegate GetOnBranchViewVisible_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onBranchViewVisible_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onBranchViewVisible_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnBranchViewVisible_Ljava_lang_String_Ljava_lang_String_);
			return cb_onBranchViewVisible_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnBranchViewVisible_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_branchViewID)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer)!;
			string? branchViewID = JNIEnv.GetString (native_branchViewID, JniHandleOwnership.DoNotTransfer)!;
			__this!.OnBranchViewVisible (action, branchViewID);
		}
#pragma warning restore 0169

		[Register ("onBranchViewVisible", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnBranchViewVisible_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnBranchViewVisible (string? action, string? branchViewID)
		{
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_branchViewID = JNIEnv.NewString (branchViewID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_action);
				__args [1] = new JniArgumentValue (native_branchViewID);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onBranchViewVisible.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_action);
				JNIEnv.DeleteLocalRef (native_branchViewID);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Four install-referrer completion methods follow: Google, Huawei, Samsung and Xiaomi.
		/// Each is built like NotifyNetworkAvailable, with a cached PP_V connector, a trampoline,
		/// and a Java call with no argument buffer.
		/// </summary>
		static Delegate GetOnGoogleInstallReferrerEventsFinishedHandler ()
		{
			if (cb_onGoogleInstallReferrerEventsFinished == null)
				cb_onGoogleInstallReferrerEventsFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnGoogleInstallReferrerEventsFinished);
			return cb_onGoogleInstallReferrerEventsFinished;
		}

		static void n_OnGoogleInstallReferrerEventsFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.OnGoogleInstallReferrerEventsFinished ();
		}
#pragma warning restore 0169

		[Register ("onGoogleInstallReferrerEventsFinished", "()V", "GetOnGoogleInstallReferrerEventsFinishedHandler")]
		public virtual unsafe void OnGoogleInstallReferrerEventsFinished ()
		{
			// Calls the Java method. A Java-side call of the same name reaches a managed override
			// through n_OnGoogleInstallReferrerEventsFinished.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onGoogleInstallReferrerEventsFinished.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetOnHuaweiInstallReferrerEventsFinishedHandler ()
		{
			if (cb_onHuaweiInstallReferrerEventsFinished == null)
				cb_onHuaweiInstallReferrerEventsFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnHuaweiInstallReferrerEventsFinished);
			return cb_onHuaweiInstallReferrerEventsFinished;
		}

		static void n_OnHuaweiInstallReferrerEventsFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.OnHuaweiInstallReferrerEventsFinished ();
		}
#pragma warning restore 0169

		[Register ("onHuaweiInstallReferrerEventsFinished", "()V", "GetOnHuaweiInstallReferrerEventsFinishedHandler")]
		public virtual unsafe void OnHuaweiInstallReferrerEventsFinished ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onHuaweiInstallReferrerEventsFinished.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetOnSamsungInstallReferrerEventsFinishedHandler ()
		{
			if (cb_onSamsungInstallReferrerEventsFinished == null)
				cb_onSamsungInstallReferrerEventsFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSamsungInstallReferrerEventsFinished);
			return cb_onSamsungInstallReferrerEventsFinished;
		}

		static void n_OnSamsungInstallReferrerEventsFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.OnSamsungInstallReferrerEventsFinished ();
		}
#pragma warning restore 0169

		[Register ("onSamsungInstallReferrerEventsFinished", "()V", "GetOnSamsungInstallReferrerEventsFinishedHandler")]
		public virtual unsafe void OnSamsungInstallReferrerEventsFinished ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onSamsungInstallReferrerEventsFinished.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the Google variant; only the cached field, the trampoline and the Java
		/// method name change.
		/// </summary>
		static Delegate GetOnXiaomiInstallReferrerEventsFinishedHandler ()
		{
			if (cb_onXiaomiInstallReferrerEventsFinished == null)
				cb_onXiaomiInstallReferrerEventsFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnXiaomiInstallReferrerEventsFinished);
			return cb_onXiaomiInstallReferrerEventsFinished;
		}

		static void n_OnXiaomiInstallReferrerEventsFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Branch.Referral.AndroidNativeBranch? __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this!.OnXiaomiInstallReferrerEventsFinished ();
		}
#pragma warning restore 0169

		[Register ("onXiaomiInstallReferrerEventsFinished", "()V", "GetOnXiaomiInstallReferrerEventsFinishedHandler")]
		public virtual unsafe void OnXiaomiInstallReferrerEventsFinished ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onXiaomiInstallReferrerEventsFinished.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for ReInitSession with a BranchReferralInitListener. The PPLL_Z shape covers
		/// an Activity and a listener with a boolean return.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_Handler ()
		{
			if (cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_ == null)
				cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_);
			return cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_;
		}

		[global::System.Obsolete]
		static bool n_ReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native__callback)
		{
			// The Activity and the listener each become null for a zero handle and are forwarded
			// unchecked.
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralInitListener? _callback = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralInitListener> (native__callback, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ReInitSession (activity, _callback);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Two reInitSession bindings share the Java name and differ only in the listener type
		/// within the signature; this one takes BranchReferralInitListener.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[Register ("reInitSession", "(Landroid/app/Activity;Lio/branch/referral/Branch$BranchReferralInitListener;)Z", "GetReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_Handler")]
		public virtual unsafe bool ReInitSession (global::Android.App.Activity? activity, global::IO.Branch.Referral.AndroidNativeBranch.IBranchReferralInitListener? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// The boolean comes straight from the Java method, and both wrappers are kept
				// alive in finally until the call returns.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("reInitSession.(Landroid/app/Activity;Lio/branch/referral/Branch$BranchReferralInitListener;)Z", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (activity);
				GC.KeepAlive (callback);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the reInitSession binding that takes BranchUniversalReferralInitListener.
		/// Its signature differs from the one above only in the listener type.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_Handler ()
		{
			// Reuses the PPLL_Z shape, since the universal listener is also a single reference
			// argument alongside the Activity.
			if (cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_ == null)
				cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_);
			return cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_;
		}
#pragma warning restore 0169
	}
}
