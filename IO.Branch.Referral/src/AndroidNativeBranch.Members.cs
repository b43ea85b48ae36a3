using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	// The generated half of the io.branch.referral.Branch peer that AndroidNativeBranch.cs uses but the tree lacks:
	// its peer members, the handle constructor, the cached callback fields, the nested Branch listener interfaces
	// and the reInitSession overload that the last handler of AndroidNativeBranch.cs binds.
	[Register ("io/branch/referral/Branch", DoNotGenerateAcw=true)]
	public partial class AndroidNativeBranch {
		/// <summary>
		/// Every JNI lookup below (class, method IDs, invocation) goes through this one instance,
		/// keyed by the Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Branch", typeof (AndroidNativeBranch));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether this
		/// wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected AndroidNativeBranch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// One slot per overridable Java method, each named after the method's JNI signature so the
		/// handler for that exact overload can find its own.
		/// </summary>
		static Delegate? cb_initSessionWithData_Landroid_net_Uri_, cb_initSessionWithData_Landroid_net_Uri_Landroid_app_Activity_,
			cb_loadRewards, cb_loadRewards_Lio_branch_referral_Branch_BranchReferralStateChangedListener_, cb_logout,
			cb_logout_Lio_branch_referral_Branch_LogoutStatusListener_, cb_notifyNetworkAvailable, cb_onAdsParamsFetchFinished,
			cb_onBranchViewAccepted_Ljava_lang_String_Ljava_lang_String_, cb_onBranchViewCancelled_Ljava_lang_String_Ljava_lang_String_,
			cb_onBranchViewError_ILjava_lang_String_Ljava_lang_String_, cb_onBranchViewVisible_Ljava_lang_String_Ljava_lang_String_,
			cb_onGoogleInstallReferrerEventsFinished, cb_onHuaweiInstallReferrerEventsFinished, cb_onSamsungInstallReferrerEventsFinished,
			cb_onXiaomiInstallReferrerEventsFinished, cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchReferralInitListener_,
			cb_reInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_;

		[Register ("io/branch/referral/Branch$BranchLinkCreateListener", DoNotGenerateAcw=true)]
		public partial interface IBranchLinkCreateListener : IJavaObject, IJavaPeerable {
		}

		[Register ("io/branch/referral/Branch$BranchReferralInitListener", DoNotGenerateAcw=true)]
		public partial interface IBranchReferralInitListener : IJavaObject, IJavaPeerable {
		}

		[Register ("io/branch/referral/Branch$BranchUniversalReferralInitListener", DoNotGenerateAcw=true)]
		public partial interface IBranchUniversalReferralInitListener : IJavaObject, IJavaPeerable {
		}

		[Register ("io/branch/referral/Branch$BranchReferralStateChangedListener", DoNotGenerateAcw=true)]
		public partial interface IBranchReferralStateChangedListener : IJavaObject, IJavaPeerable {
		}

		[Register ("io/branch/referral/Branch$LogoutStatusListener", DoNotGenerateAcw=true)]
		public partial interface ILogoutStatusListener : IJavaObject, IJavaPeerable {
		}

#pragma warning disable 0169
		/// <summary>
		/// Entry point from Java. Every handle is borrowed (DoNotTransfer), so no JNI reference is
		/// released here.
		/// </summary>
		[global::System.Obsolete]
		static bool n_ReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native__callback)
		{
			// The receiver handle is taken as non-null; a null activity or callback reaches
			// ReInitSession as null.
			global::IO.Branch.Referral.AndroidNativeBranch __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			global::IO.Branch.Referral.AndroidNativeBranch.IBranchUniversalReferralInitListener? _callback = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.AndroidNativeBranch.IBranchUniversalReferralInitListener> (native__callback, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed override of ReInitSession runs instead of the
			// Java method.
			bool __ret = __this.ReInitSession (activity, _callback);
			return __ret;
		}
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		[Register ("reInitSession", "(Landroid/app/Activity;Lio/branch/referral/Branch$BranchUniversalReferralInitListener;)Z", "GetReInitSession_Landroid_app_Activity_Lio_branch_referral_Branch_BranchUniversalReferralInitListener_Handler")]
		public virtual unsafe bool ReInitSession (global::Android.App.Activity? activity, global::IO.Branch.Referral.AndroidNativeBranch.IBranchUniversalReferralInitListener? callback)
		{
			try {
				// The argument order must match the JNI signature: the activity first, then the
				// listener.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null managed argument is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// The lookup key is the method name plus its exact JNI signature. It must stay
				// identical to the Register attribute above, or the wrong overload, or none, is
				// found.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("reInitSession.(Landroid/app/Activity;Lio/branch/referral/Branch$BranchUniversalReferralInitListener;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps both wrappers reachable until the Java call returns, so their handles stay
				// valid during the call.
				GC.KeepAlive (activity);
				GC.KeepAlive (callback);
			}
		}
	}
}
