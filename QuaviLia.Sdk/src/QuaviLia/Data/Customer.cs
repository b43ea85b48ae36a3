/*
 * Wraps a Java data class through JNI, so a .NET caller can create and read customer records that
 * live in Java. Each public constructor asks the Java side to build the object and adopts the
 * returned reference as this wrapper's handle. Each property calls the matching Java getter
 * non-virtually through the shared `_members` table, so no value is cached on the managed side and
 * every read crosses into Java. The internal `(IntPtr, JniHandleOwnership)` constructor wraps an
 * existing Java reference without creating a new Java object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia.Data;

[Register("com/belderel/quavilia/sdk/data/room/domain/Customer", DoNotGenerateAcw = true)]
public sealed class Customer: Java.Lang.Object
{
    /// <summary>
    /// The JNI signature takes one argument of the API model `Customer` type and returns void.
    /// </summary>
    private const string ModelConstructorSignature = "(Lcom/belderel/quavilia/api/model/Customer;)V";

    /// <summary>
    /// The JNI signature is an `int` followed by ten strings, in the same order as `p1` to `p10`
    /// below.
    /// </summary>
    private const string FieldsConstructorSignature = "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";

    /// <summary>
    /// This lookup table for the Java class is shared by every instance, and all constructor and
    /// getter calls resolve through it.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/room/domain/Customer", typeof(Customer));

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

    /// <summary>
    /// `transfer` tells the base class whether this wrapper takes ownership of `javaReference`.
    /// </summary>
    internal Customer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    [Register(".ctor", ModelConstructorSignature, "")]
    public unsafe Customer(Com.Belderel.Quavilia.Api.Model.Customer p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // If a handle is already set before this body runs, the Java object exists, and creating
        // it again would make a second, orphaned object.
        if (Handle != IntPtr.Zero)
            return;

        try
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null model is passed to Java as a null reference.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // The handle must be set before `FinishCreateInstance` runs, because finishing works
            // on `this` as an already bound peer.
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance(ModelConstructorSignature, GetType(), args);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(ModelConstructorSignature, this, args);
        }
        finally
        {
            // This keeps `p0`, and with it the Java reference passed in `args`, from being
            // collected before the JNI call returns.
            GC.KeepAlive(p0);
        }
    }

    [Register(".ctor", FieldsConstructorSignature, "")]
    public unsafe Customer(int p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        if (Handle != IntPtr.Zero)
            return;

        // Each string becomes a JNI local reference, and these must be released in the `finally`
        // below.
        string[] texts = { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10 };
        IntPtr[] textHandles = new IntPtr[texts.Length];
        for (int index = 0; index < texts.Length; index++)
            textHandles[index] = JNIEnv.NewString(texts[index]);

        try
        {
            // Slot 0 holds the `int` and slots 1 to 10 hold the strings, so for ten texts the
            // array has 11 slots, matching the signature.
            JniArgumentValue* args = stackalloc JniArgumentValue[texts.Length + 1];
            args[0] = new JniArgumentValue(p0);
            for (int index = 0; index < textHandles.Length; index++)
                args[index + 1] = new JniArgumentValue(textHandles[index]);

            JniObjectReference created = _members.InstanceMethods.StartCreateInstance(FieldsConstructorSignature, GetType(), args);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(FieldsConstructorSignature, this, args);
        }
        finally
        {
            // The local references are freed whether or not creation threw. The Java constructor
            // has already received the values, so releasing them here drops only this call's
            // handles.
            foreach (IntPtr textHandle in textHandles)
                JNIEnv.DeleteLocalRef(textHandle);
        }
    }

    public unsafe int Id
    {
        [Register("getId", "()I", "")]
        get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getId.()I", this, null);
    }

    public string Name
    {
        [Register("getName", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getName.()Ljava/lang/String;");
    }

    public string Email
    {
        [Register("getEmail", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getEmail.()Ljava/lang/String;");
    }

    public string Phone
    {
        [Register("getPhone", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getPhone.()Ljava/lang/String;");
    }

    public string CarType
    {
        [Register("getCarType", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getCarType.()Ljava/lang/String;");
    }

    public string CarColor
    {
        [Register("getCarColor", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getCarColor.()Ljava/lang/String;");
    }

    public string LicensePlate
    {
        [Register("getLicensePlate", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getLicensePlate.()Ljava/lang/String;");
    }

    public string ApiToken
    {
        [Register("getApiToken", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getApiToken.()Ljava/lang/String;");
    }

    public string CreatedAt
    {
        [Register("getCreatedAt", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getCreatedAt.()Ljava/lang/String;");
    }

    public string UpdatedAt
    {
        [Register("getUpdatedAt", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getUpdatedAt.()Ljava/lang/String;");
    }

    public string DeletedAt
    {
        [Register("getDeletedAt", "()Ljava/lang/String;", "")]
        get => InvokeStringGetter("getDeletedAt.()Ljava/lang/String;");
    }

    /// <summary>
    /// `encodedMember` is the Java method name and its JNI signature joined by a dot.
    /// `TransferLocalRef` converts the returned Java string to a .NET string and releases the local
    /// reference in the same step.
    /// </summary>
    private unsafe string InvokeStringGetter(string encodedMember)
    {
        JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
        return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
    }
}
