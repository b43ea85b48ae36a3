/*
 * Binds one more Java class derived from AppStoreReferrer, forwarding its two static methods
 * through JNI. The method taking a referrer result turns both strings into Java local references,
 * packs five arguments in signature order, calls Java, and then deletes the strings and keeps the
 * context alive until the call is done. The no-argument method is a direct static call. Instances
 * are created through "()V" or wrap a reference handed in by the runtime.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/StoreReferrerXiaomiGetApps", DoNotGenerateAcw = true)]
    public class StoreReferrerXiaomiGetApps : AppStoreReferrer
    {
        /// <summary>
        /// Lookups resolve against this Java class only, through its JNI path.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/StoreReferrerXiaomiGetApps", typeof(StoreReferrerXiaomiGetApps));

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
        /// Adopts a Java reference that already exists, with ownership set by transfer.
        /// </summary>
        protected StoreReferrerXiaomiGetApps(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StoreReferrerXiaomiGetApps()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An attached handle means the Java object exists already, so the method stops here.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle must be set before FinishCreateInstance runs the constructor on this.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Static and protected, so only subclasses can call it. Both timestamps are passed
        /// unchanged as Java long values in slots 2 and 3.
        /// </summary>
        [Register("onReferrerClientFinished", "(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", "")]
        protected static unsafe void OnReferrerClientFinished(Context context, string rawReferrerString, long clickTS, long InstallBeginTS, string clientName)
        {
            IntPtr nativeReferrer = JNIEnv.NewString(rawReferrerString);
            IntPtr nativeClientName = JNIEnv.NewString(clientName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // Sends a null Java reference when context is null.
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                args[1] = new JniArgumentValue(nativeReferrer);
                args[2] = new JniArgumentValue(clickTS);
                args[3] = new JniArgumentValue(InstallBeginTS);
                args[4] = new JniArgumentValue(nativeClientName);
                _members.StaticMethods.InvokeVoidMethod("onReferrerClientFinished.(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeReferrer);
                JNIEnv.DeleteLocalRef(nativeClientName);
                // Java received only the context's handle, so the wrapper is kept reachable until
                // the call ends.
                GC.KeepAlive(context);
            }
        }

        [Register("reportInstallReferrer", "()V", "")]
        public static unsafe void ReportInstallReferrer()
        {
            // Nothing to marshal, so null is passed for the arguments.
            _members.StaticMethods.InvokeVoidMethod("reportInstallReferrer.()V", null);
        }
    }
}
