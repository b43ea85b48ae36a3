/*
 * Binds a further AppStoreReferrer subclass on the Java side and forwards two static methods to
 * it. For the method taking a referrer result, two Java strings are created, five arguments are
 * laid out in signature order on the stack, the call is made, and the strings are deleted
 * afterward. The other method is called with no arguments. Instances wrap either a handle given by
 * the runtime or a Java object created through the "()V" constructor and attached before that
 * constructor runs.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/StoreReferrerSamsungGalaxyStore", DoNotGenerateAcw = true)]
    public class StoreReferrerSamsungGalaxyStore : AppStoreReferrer
    {
        /// <summary>
        /// Keyed by this class's JNI path; any misspelt signature key would fail only when that
        /// member is resolved during a call.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/StoreReferrerSamsungGalaxyStore", typeof(StoreReferrerSamsungGalaxyStore));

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
        /// Wraps an existing reference; JniHandleOwnership decides who releases it.
        /// </summary>
        protected StoreReferrerSamsungGalaxyStore(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StoreReferrerSamsungGalaxyStore()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returning early keeps an already attached Java object instead of replacing it.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Attaching the handle first lets FinishCreateInstance run the Java "()V" constructor
            // on this object.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Accessible only from derived managed types. The five slots follow the order Context,
        /// String, long, long, String from the signature.
        /// </summary>
        [Register("onReferrerClientFinished", "(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", "")]
        protected static unsafe void OnReferrerClientFinished(Context context, string rawReferrerString, long clickTS, long InstallBeginTS, string clientName)
        {
            IntPtr nativeReferrer = JNIEnv.NewString(rawReferrerString);
            IntPtr nativeClientName = JNIEnv.NewString(clientName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // Passes a null reference to Java when context is null.
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                args[1] = new JniArgumentValue(nativeReferrer);
                args[2] = new JniArgumentValue(clickTS);
                args[3] = new JniArgumentValue(InstallBeginTS);
                args[4] = new JniArgumentValue(nativeClientName);
                _members.StaticMethods.InvokeVoidMethod("onReferrerClientFinished.(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", args);
            }
            finally
            {
                // Deleting both local references here keeps repeated calls from piling up Java
                // local references in the same JNI frame.
                JNIEnv.DeleteLocalRef(nativeReferrer);
                JNIEnv.DeleteLocalRef(nativeClientName);
                // Keeps the context wrapper reachable until after the call, since Java saw only
                // its handle.
                GC.KeepAlive(context);
            }
        }

        [Register("reportInstallReferrer", "()V", "")]
        public static unsafe void ReportInstallReferrer()
        {
            // No arguments, so the buffer pointer is null.
            _members.StaticMethods.InvokeVoidMethod("reportInstallReferrer.()V", null);
        }
    }
}
