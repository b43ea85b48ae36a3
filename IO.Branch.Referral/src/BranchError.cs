/*
 * Exposes the Java class io/branch/referral/BranchError to .NET: it is built from a failure
 * message and an integer status code, and read back through ErrorCode and Message. Both getters
 * call Java each time, so what they return is decided by the Java class. The twenty constants
 * mirror Java static fields and use each value from -101 to -120 exactly once, three of them
 * marked Obsolete. Because they are C# const, their values are copied into calling assemblies at
 * build time, so a changed value only reaches callers that are rebuilt.
 */
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{

	// The following are fields from: io.branch.referral.BranchError

	// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']"
	[global::Android.Runtime.Register ("io/branch/referral/BranchError", DoNotGenerateAcw=true)]
	public class BranchError : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_API_LVL_14_NEEDED']"
		[Register ("ERR_API_LVL_14_NEEDED")]
		public const int ErrApiLvl14Needed = -108;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_ALREADY_INITIALIZED']"
		[Register ("ERR_BRANCH_ALREADY_INITIALIZED")]
		public const int ErrBranchAlreadyInitialized = -118;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_DUPLICATE_REFERRAL_CODE']"
		[Register ("ERR_BRANCH_DUPLICATE_REFERRAL_CODE")]
		[global::System.Obsolete ("deprecated")]
		public const int ErrBranchDuplicateReferralCode = -106;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_DUPLICATE_URL']"
		[Register ("ERR_BRANCH_DUPLICATE_URL")]
		public const int ErrBranchDuplicateUrl = -105;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_INIT_FAILED']"
		[Register ("ERR_BRANCH_INIT_FAILED")]
		public const int ErrBranchInitFailed = -104;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_INVALID_REQUEST']"
		[Register ("ERR_BRANCH_INVALID_REQUEST")]
		public const int ErrBranchInvalidRequest = -116;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_KEY_INVALID']"
		[Register ("ERR_BRANCH_KEY_INVALID")]
		public const int ErrBranchKeyInvalid = -114;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_NOT_INSTANTIATED']"
		[Register ("ERR_BRANCH_NOT_INSTANTIATED")]
		public const int ErrBranchNotInstantiated = -109;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_NO_CONNECTIVITY']"
		[Register ("ERR_BRANCH_NO_CONNECTIVITY")]
		public const int ErrBranchNoConnectivity = -113;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_NO_SHARE_OPTION']"
		[Register ("ERR_BRANCH_NO_SHARE_OPTION")]
		public const int ErrBranchNoShareOption = -110;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_REDEEM_REWARD']"
		[Register ("ERR_BRANCH_REDEEM_REWARD")]
		[global::System.Obsolete ("deprecated")]
		public const int ErrBranchRedeemReward = -107;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_REQ_TIMED_OUT']"
		[Register ("ERR_BRANCH_REQ_TIMED_OUT")]
		public const int ErrBranchReqTimedOut = -111;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_RESOURCE_CONFLICT']"
		[Register ("ERR_BRANCH_RESOURCE_CONFLICT")]
		public const int ErrBranchResourceConflict = -115;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_TASK_TIMEOUT']"
		[Register ("ERR_BRANCH_TASK_TIMEOUT")]
		public const int ErrBranchTaskTimeout = -120;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_TRACKING_DISABLED']"
		[Register ("ERR_BRANCH_TRACKING_DISABLED")]
		public const int ErrBranchTrackingDisabled = -117;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_BRANCH_UNABLE_TO_REACH_SERVERS']"
		[Register ("ERR_BRANCH_UNABLE_TO_REACH_SERVERS")]
		public const int ErrBranchUnableToReachServers = -112;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_IMPROPER_REINITIALIZATION']"
		[Register ("ERR_IMPROPER_REINITIALIZATION")]
		public const int ErrImproperReinitialization = -119;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_INVALID_REFERRAL_CODE']"
		[Register ("ERR_INVALID_REFERRAL_CODE")]
		[global::System.Obsolete ("deprecated")]
		public const int ErrInvalidReferralCode = -103;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_NO_INTERNET_PERMISSION']"
		[Register ("ERR_NO_INTERNET_PERMISSION")]
		public const int ErrNoInternetPermission = -102;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/field[@name='ERR_NO_SESSION']"
		[Register ("ERR_NO_SESSION")]
		public const int ErrNoSession = -101;

		/// <summary>
		/// One table per Java class, shared by all instances; each getter below finds its JNI
		/// method ID here by the "name.signature" string in its __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/BranchError", typeof (BranchError));

		/// <summary>
		/// Hides the base member so code in this assembly gets the handle of this Java class.
		/// </summary>
		internal new static nint class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Reports this binding's own Java class, alongside ThresholdType, as the declared peer for
		/// the base object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Lets the runtime wrap a BranchError that Java already created, for example one handed to
        /// a listener.
        /// </summary>
        protected BranchError (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/constructor[@name='BranchError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe BranchError (string? failMsg, int statusCode) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, so no second Java instance
			// is created.
			if (Handle != global::System.IntPtr.Zero)
				return;
			// A null failMsg yields a zero handle, which Java receives as null.
			var native_failMsg = JNIEnv.NewString (failMsg);
			const string __id = "(Ljava/lang/String;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_failMsg);
				// The int status code goes straight into the argument slot and needs no reference
				// handling.
				__args [1] = new JniArgumentValue (statusCode);
				// Allocation and construction are split so a managed subclass gets its own Java
				// subclass; SetHandle must run before FinishCreateInstance uses this wrapper's
				// reference.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the message string even if construction throws. statusCode makes no
				// reference, so nothing else needs freeing.
				JNIEnv.DeleteLocalRef (native_failMsg);
			}
		}

		/// <summary>
		/// Built on first request by GetGetErrorCodeHandler and reused after that, so Java calls
		/// into a managed override reuse one delegate.
		/// </summary>
		static global::System.Delegate? cb_getErrorCode;
#pragma warning disable 0169
		static global::System.Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorCode);
			return cb_getErrorCode;
		}

		/// <summary>
		/// Entered from Java when a managed subclass overrides ErrorCode; the int goes back by
		/// value, so no reference is made.
		/// </summary>
		static int n_GetErrorCode (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ErrorCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's getErrorCode on every read. The result may be compared with the constants
		/// above, such as ErrBranchReqTimedOut (-111).
		/// </summary>
		public virtual unsafe int ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/method[@name='getErrorCode' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getErrorCode", "()I", "GetGetErrorCodeHandler")]
			get {
				const string __id = "getErrorCode.()I";
				// InvokeVirtualInt32Method returns the int itself, so, unlike the string getter,
				// there is nothing to free.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached the same way as cb_getErrorCode, for overrides of Message.
		/// </summary>
		static global::System.Delegate? cb_getMessage;
#pragma warning disable 0169
		static global::System.Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		/// <summary>
		/// Entered from Java; the managed peer is found without taking ownership of native__this.
		/// </summary>
		static nint n_GetMessage (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string goes back as a new local reference, which Java then owns; a null
			// Message is sent as Java null.
			return JNIEnv.NewString (__this.Message);
		}
#pragma warning restore 0169

		/// <summary>
		/// BranchError derives from Java.Lang.Object and not from an exception type, so Message is
		/// this class's own property and calls Java's getMessage on each read.
		/// </summary>
		public virtual unsafe string? Message {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchError']/method[@name='getMessage' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString free the returned reference after copying the
				// text; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
