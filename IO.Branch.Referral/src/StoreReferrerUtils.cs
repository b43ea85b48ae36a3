/*
 * Binds a Java utility class with two static members. A getter asks Java for the latest valid
 * referrer store name, and a method writes a store name together with a Context. Both cross JNI on
 * every call, converting strings in each direction and releasing the local references they create.
 * No value is kept on the managed side, so each read of the getter makes a fresh Java call.
 */
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/StoreReferrerUtils", DoNotGenerateAcw = true)]
    public class StoreReferrerUtils : Java.Lang.Object
    {
        /// <summary>
        /// Table for the utility class; both static members resolve their signatures through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/StoreReferrerUtils", typeof(StoreReferrerUtils));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference of this class.
        /// </summary>
        protected StoreReferrerUtils(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StoreReferrerUtils()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already in place means no new Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is attached before the Java constructor runs through
            // FinishCreateInstance.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// This property has no backing field, and every read invokes the Java getter.
        /// </summary>
        public static unsafe string LatestValidReferrerStore
        {
            [Register("getLatestValidReferrerStore", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getLatestValidReferrerStore.()Ljava/lang/String;", null);
                // Converts the Java string and frees its local reference. A null result from Java
                // comes back as null.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// A null context_ is sent as a null reference. The store string becomes a Java local
        /// reference that is deleted in finally, even if the Java method throws.
        /// </summary>
        [Register("writeLatestInstallReferrer", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
        public static unsafe void WriteLatestInstallReferrer(Context context_, string store)
        {
            IntPtr nativeStore = JNIEnv.NewString(store);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(context_ == null ? IntPtr.Zero : context_.Handle);
                args[1] = new JniArgumentValue(nativeStore);
                _members.StaticMethods.InvokeVoidMethod("writeLatestInstallReferrer.(Landroid/content/Context;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeStore);
                // The buffer holds only the raw handle, so this keeps context_ alive until Java
                // has returned.
                GC.KeepAlive(context_);
            }
        }
    }
}
