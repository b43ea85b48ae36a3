/*
 * Wraps a Java class that holds two boolean consent flags and exposes them to .NET. The
 * constructors create the Java object and bind its handle. The properties, `Component1`,
 * `Component2` and `Copy` each make a separate non-virtual JNI call, so no flag value is stored on
 * the managed side. The flags are read and written in Java on every access.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia.Data;

[Register("com/belderel/quavilia/sdk/data/customer/CustomerConsent", DoNotGenerateAcw = true)]
public sealed class CustomerConsent : Java.Lang.Object
{
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/customer/CustomerConsent", typeof(CustomerConsent));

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

    internal CustomerConsent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    [Register(".ctor", "()V", "")]
    public unsafe CustomerConsent() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // If a handle already exists before this body runs, the Java object was created elsewhere
        // and must not be built again.
        if (Handle != IntPtr.Zero)
            return;

        // The no-argument Java constructor gets no argument array, so `null` is passed both times.
        JniObjectReference created = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
        // `SetHandle` takes ownership of the new local reference and must run before
        // `FinishCreateInstance`, which uses `this` as a bound peer.
        SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance("()V", this, null);
    }

    [Register(".ctor", "(ZZ)V", "")]
    public unsafe CustomerConsent(bool p0, bool p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        if (Handle != IntPtr.Zero)
            return;

        // The argument order must follow `(ZZ)V`: `p0` goes to slot 0 and `p1` to slot 1, and
        // swapping them would swap the flags in Java.
        JniArgumentValue* args = stackalloc JniArgumentValue[2];
        args[0] = new JniArgumentValue(p0);
        args[1] = new JniArgumentValue(p1);
        JniObjectReference created = _members.InstanceMethods.StartCreateInstance("(ZZ)V", GetType(), args);
        SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance("(ZZ)V", this, args);
    }

    /// <summary>
    /// Getting and setting both go to Java every time, so a value set here is immediately visible
    /// to Java code holding the same object.
    /// </summary>
    public unsafe bool TermsOfService
    {
        [Register("getTermsOfService", "()Z", "")]
        get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getTermsOfService.()Z", this, null);
        [Register("setTermsOfService", "(Z)V", "")]
        set
        {
            // The setter packs `value` into a one-slot argument array, as required by the `(Z)V`
            // signature.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(value);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setTermsOfService.(Z)V", this, args);
        }
    }

    public unsafe bool AgeVerification
    {
        [Register("getAgeVerification", "()Z", "")]
        get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getAgeVerification.()Z", this, null);
        [Register("setAgeVerification", "(Z)V", "")]
        set
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(value);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setAgeVerification.(Z)V", this, args);
        }
    }

    /// <summary>
    /// Returns the first boolean component through its own JNI call, separate from the property
    /// getters.
    /// </summary>
    [Register("component1", "()Z", "")]
    public unsafe bool Component1() => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("component1.()Z", this, null);

    [Register("component2", "()Z", "")]
    public unsafe bool Component2() => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("component2.()Z", this, null);

    /// <summary>
    /// Arguments go in the order `termsOfService`, `ageVerification`, matching `(ZZ)`.
    /// </summary>
    [Register("copy", "(ZZ)Lcom/belderel/quavilia/sdk/data/customer/CustomerConsent;", "")]
    public unsafe CustomerConsent Copy(bool termsOfService, bool ageVerification)
    {
        JniArgumentValue* args = stackalloc JniArgumentValue[2];
        args[0] = new JniArgumentValue(termsOfService);
        args[1] = new JniArgumentValue(ageVerification);
        JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(ZZ)Lcom/belderel/quavilia/sdk/data/customer/CustomerConsent;", this, args);
        // The returned Java object is wrapped as a `CustomerConsent`, and the local reference is
        // released once it is wrapped.
        return GetObject<CustomerConsent>(result.Handle, JniHandleOwnership.TransferLocalRef);
    }
}
