/*
 * Binds another Java referrer class derived from AppStoreReferrer, with the same two static Java
 * entry points as its sibling classes. The first marshals a context, two strings and two long
 * timestamps into a five-slot stack buffer and calls the Java method. The second calls a
 * no-argument method. Java strings made for a call are deleted in finally blocks, whether the call
 * returns or throws. Construction either adopts a handle or creates the Java object through "()V".
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/StoreReferrerHuaweiAppGallery", DoNotGenerateAcw = true)]
    public class StoreReferrerHuaweiAppGallery : AppStoreReferrer
    {
        /// <summary>
        /// All "name.signature" keys in this class resolve against this Java class through this
        /// table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/StoreReferrerHuaweiAppGallery", typeof(StoreReferrerHuaweiAppGallery));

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
        /// Used by the runtime to wrap a Java object it already holds a reference to.
        /// </summary>
        protected StoreReferrerHuaweiAppGallery(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StoreReferrerHuaweiAppGallery()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java object is already attached to this wrapper.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // TransferLocalRef lets the wrapper own the new reference, and this step must precede
            // FinishCreateInstance, which calls the constructor on this.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Slot order mirrors the JNI signature. Swapping clickTS and InstallBeginTS would still
        /// match the types and would silently pass the values in reversed order.
        /// </summary>
        [Register("onReferrerClientFinished", "(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", "")]
        protected static unsafe void OnReferrerClientFinished(Context context, string rawReferrerString, long clickTS, long InstallBeginTS, string clientName)
        {
            // Both Java strings exist before the try so the finally block can delete them on every
            // path.
            IntPtr nativeReferrer = JNIEnv.NewString(rawReferrerString);
            IntPtr nativeClientName = JNIEnv.NewString(clientName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // A null context becomes a null Java reference.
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
                // Keeps the managed context alive while Java uses the bare handle copied into the
                // buffer.
                GC.KeepAlive(context);
            }
        }

        [Register("reportInstallReferrer", "()V", "")]
        public static unsafe void ReportInstallReferrer()
        {
            // A static call with nothing to marshal, so no buffer is built.
            _members.StaticMethods.InvokeVoidMethod("reportInstallReferrer.()V", null);
        }
    }
}
