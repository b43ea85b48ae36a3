/*
 * Wraps a Java enum of customer error kinds. Its constants, its `Description` getter and the
 * enum's static `valueOf` and `values` methods are all reached through JNI via the shared
 * `_members` table. Each call returns a fresh wrapper around a Java reference, and each local
 * reference is released during conversion, so nothing is cached on the managed side.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia.Data;

[Register("com/belderel/quavilia/sdk/data/error/CustomerErrorType", DoNotGenerateAcw = true)]
public sealed class CustomerErrorType: Java.Lang.Enum
{
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/error/CustomerErrorType", typeof(CustomerErrorType));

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

    internal CustomerErrorType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public unsafe string Description
    {
        [Register("getDescription", "()Ljava/lang/String;", "")]
        get
        {
            // The Java string comes back as a local reference. `TransferLocalRef` converts it to a
            // .NET string and releases that reference.
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getDescription.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;", "")]
    public static unsafe CustomerErrorType ValueOf(string p0)
    {
        // The name becomes a JNI local reference, which the `finally` block deletes even if the
        // lookup throws.
        IntPtr nameHandle = JNIEnv.NewString(p0);
        try
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(nameHandle);
            // This is a static call, so no instance is passed. As with any Java enum `valueOf`, a
            // name that matches no constant makes the Java side throw.
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;", args);
            return GetObject<CustomerErrorType>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(nameHandle);
        }
    }

    [Register("values", "()[Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;", "")]
    public static unsafe CustomerErrorType[] Values()
    {
        JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;", null);
        // The Java array is converted element by element into managed `CustomerErrorType`
        // wrappers, and its local reference is then released.
        return (CustomerErrorType[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(CustomerErrorType));
    }

    [Register("FAILED_TO_SIGN_OUT")]
    public static CustomerErrorType FailedToSignOut
    {
        get
        {
            // The static field is read again on every access, and the result is wrapped through
            // `GetObject`, which takes over and releases the local reference.
            JniObjectReference value = _members.StaticFields.GetObjectValue("FAILED_TO_SIGN_OUT.Lcom/belderel/quavilia/sdk/data/error/CustomerErrorType;");
            return GetObject<CustomerErrorType>(value.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
