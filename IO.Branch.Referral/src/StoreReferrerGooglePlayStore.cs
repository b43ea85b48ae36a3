/*
 * Binds a Java referrer class derived from AppStoreReferrer and exposes two of its static Java
 * methods. One takes a finished referrer result: a context, raw referrer text, two timestamps and
 * a client name. The other takes no arguments. Each call packs its arguments into a stack buffer,
 * invokes the Java method by name and JNI signature, and deletes the Java strings it created.
 * Instances are either built through the "()V" constructor or wrap an existing reference.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/StoreReferrerGooglePlayStore", DoNotGenerateAcw = true)]
    public class StoreReferrerGooglePlayStore : AppStoreReferrer
    {
        /// <summary>
        /// Lookups made with this table resolve only against this Java class, not against
        /// AppStoreReferrer.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/StoreReferrerGooglePlayStore", typeof(StoreReferrerGooglePlayStore));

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
        /// Adopts an existing Java reference; transfer tells the wrapper whether it now owns it.
        /// </summary>
        protected StoreReferrerGooglePlayStore(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StoreReferrerGooglePlayStore()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An attached handle means the Java object already exists, so returning avoids
            // creating a second one.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is set before FinishCreateInstance because that step runs the Java
            // constructor on this.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Protected static, so only derived managed types can reach it. Arguments must follow the
        /// signature order Context, String, long, long, String, with both timestamps passed as Java
        /// long (J).
        /// </summary>
        [Register("onReferrerClientFinished", "(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", "")]
        protected static unsafe void OnReferrerClientFinished(Context context, string rawReferrerString, long clickTS, long InstallBeginTS, string clientName)
        {
            IntPtr nativeReferrer = JNIEnv.NewString(rawReferrerString);
            IntPtr nativeClientName = JNIEnv.NewString(clientName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // A null context is sent as a null Java reference instead of failing here.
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
                // The argument buffer holds only the raw context handle, so KeepAlive keeps the
                // wrapper and its Java reference alive until the Java call has returned.
                GC.KeepAlive(context);
            }
        }

        [Register("reportInstallReferrer", "()V", "")]
        public static unsafe void ReportInstallReferrer()
        {
            // The method takes no arguments, so null is passed in place of a buffer.
            _members.StaticMethods.InvokeVoidMethod("reportInstallReferrer.()V", null);
        }
    }
}
