/*
 * Wraps a Java error class, derived from `GenericSdkError`, whose public constructor takes one
 * `CustomerErrorType` value. The Java object is created through JNI and bound to this wrapper's
 * handle. The internal constructor wraps a reference that already exists in Java.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia.Data;

[Register("com/belderel/quavilia/sdk/data/error/CustomerError", DoNotGenerateAcw = true)]
public sealed class CustomerError: GenericSdkError
{
    private const string ConstructorSignature = "(Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;)V";

    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/error/CustomerError", typeof(CustomerError));

    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    internal CustomerError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    [Register(".ctor", ConstructorSignature, "")]
    public unsafe CustomerError(CustomerErrorType p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // A handle already set before this body runs means the Java object exists, so it is not
        // created twice.
        if (Handle != IntPtr.Zero)
            return;

        try
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null error type is sent to Java as a null reference.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
            // The handle is bound before `FinishCreateInstance`, which needs `this` as a complete
            // peer.
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
        }
        finally
        {
            // This keeps `p0` reachable until the JNI call has used its handle.
            GC.KeepAlive(p0);
        }
    }
}
