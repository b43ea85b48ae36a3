/*
 * Wraps a Java order-event record so managed code can create one, read its seventeen fields and
 * request a modified copy, all through JNI calls on the Java object. Every property getter and
 * every ComponentN method calls one of four private helpers, which invoke the named Java method
 * non-virtually on this instance and turn the returned local reference into a managed value that
 * owns it. The public constructor and Copy fill the same seventeen-slot argument array in the
 * order of the Java signature. Strings and the beacon list become temporary local references that
 * the finally block deletes, while Java object arguments are kept alive until the native call
 * returns. The only shared state is the static peer-member table, which holds the Java class and
 * resolves methods by their encoded name strings.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ThreeTen.BP;

namespace QuaviLia.Data;

/// <summary>
/// Binds this managed type to the named Java class; DoNotGenerateAcw = true means no Java wrapper
/// class is produced for it, so the Java class itself must exist at run time.
/// </summary>
[Register("com/belderel/quavilia/sdk/data/order/OrderEventInfo", DoNotGenerateAcw = true)]
public sealed class OrderEventInfo : Java.Lang.Object
{
    /// <summary>
    /// JNI descriptor of the Java constructor, shared by the Register attribute,
    /// StartCreateInstance and FinishCreateInstance; its parameter order fixes which slot of the
    /// argument array holds which value, and boxed types such as Ljava/lang/Double; are what let
    /// null reach Java for optional fields.
    /// </summary>
    private const string ConstructorSignature = "(ILcom/belderel/quavilia/sdk/data/order/OrderEventType;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Float;Ljava/lang/Float;Ljava/lang/Integer;Ljava/lang/String;Ljava/util/List;Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lorg/threeten/bp/Instant;)V";

    /// <summary>
    /// One table per type: it resolves the Java class and the method IDs for every encoded member
    /// string used below, so each helper looks up methods through it rather than holding its own
    /// IDs.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderEventInfo", typeof(OrderEventInfo));

    /// <summary>
    /// Raw JNI handle of the Java class, read from the same peer-member table.
    /// </summary>
    internal static IntPtr class_ref
    {
        get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers
    {
        get { return _members; }
    }

    /// <summary>
    /// Together with ThresholdType, tells the Java.Lang.Object base which Java class and managed
    /// type form the boundary of this binding.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass
    {
        get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType
    {
        get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Used when the runtime wraps an already existing Java instance; transfer states whether this
    /// wrapper takes over the given reference or only borrows it.
    /// </summary>
    internal OrderEventInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Optional numeric fields come back as boxed Java numbers; when the Java getter returns null
    /// the zero handle yields a null managed value, so callers must check before unboxing.
    /// </summary>
    public Java.Lang.Float Accuracy
    {
        [Register("getAccuracy", "()Ljava/lang/Float;", "")] get
        {
            return GetObjectResult<Java.Lang.Float>("getAccuracy.()Ljava/lang/Float;");
        }
    }

    /// <summary>
    /// Each read calls the Java getter again and builds the managed list from the returned handle;
    /// nothing is cached on the managed side.
    /// </summary>
    public IList<Beacon> Beacons
    {
        [Register("getBeacons", "()Ljava/util/List;", "")] get
        {
            return GetListResult("getBeacons.()Ljava/util/List;");
        }
    }

    public string CustomerRatingComments
    {
        [Register("getCustomerRatingComments", "()Ljava/lang/String;", "")] get
        {
            return GetStringResult("getCustomerRatingComments.()Ljava/lang/String;");
        }
    }

    public Java.Lang.Integer CustomerRatingValue
    {
        [Register("getCustomerRatingValue", "()Ljava/lang/Integer;", "")] get
        {
            return GetObjectResult<Java.Lang.Integer>("getCustomerRatingValue.()Ljava/lang/Integer;");
        }
    }

    public string CustomerState
    {
        [Register("getCustomerState", "()Ljava/lang/String;", "")] get
        {
            return GetStringResult("getCustomerState.()Ljava/lang/String;");
        }
    }

    public Java.Lang.Integer EtaSeconds
    {
        [Register("getEtaSeconds", "()Ljava/lang/Integer;", "")] get
        {
            return GetObjectResult<Java.Lang.Integer>("getEtaSeconds.()Ljava/lang/Integer;");
        }
    }

    public string EtaSource
    {
        [Register("getEtaSource", "()Ljava/lang/String;", "")] get
        {
            return GetStringResult("getEtaSource.()Ljava/lang/String;");
        }
    }

    public OrderEventType EventType
    {
        [Register("getEventType", "()Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", "")] get
        {
            return GetObjectResult<OrderEventType>("getEventType.()Lcom/belderel/quavilia/sdk/data/order/OrderEventType;");
        }
    }

    public Java.Lang.Double Latitude
    {
        [Register("getLatitude", "()Ljava/lang/Double;", "")] get
        {
            return GetObjectResult<Java.Lang.Double>("getLatitude.()Ljava/lang/Double;");
        }
    }

    public Instant LocationAt
    {
        [Register("getLocationAt", "()Lorg/threeten/bp/Instant;", "")] get
        {
            return GetObjectResult<Instant>("getLocationAt.()Lorg/threeten/bp/Instant;");
        }
    }

    public Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState LocationPermission
    {
        [Register("getLocationPermission", "()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;", "")] get
        {
            return GetObjectResult<Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState>("getLocationPermission.()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;");
        }
    }

    public Java.Lang.Double Longitude
    {
        [Register("getLongitude", "()Ljava/lang/Double;", "")] get
        {
            return GetObjectResult<Java.Lang.Double>("getLongitude.()Ljava/lang/Double;");
        }
    }

    /// <summary>
    /// The only primitive field: read through the Int32 call, so it can never be null and no
    /// reference has to be released.
    /// </summary>
    public int OrderId
    {
        [Register("getOrderId", "()I", "")] get
        {
            return GetIntResult("getOrderId.()I");
        }
    }

    public Java.Lang.Integer PossibleWrongSiteId
    {
        [Register("getPossibleWrongSiteId", "()Ljava/lang/Integer;", "")] get
        {
            return GetObjectResult<Java.Lang.Integer>("getPossibleWrongSiteId.()Ljava/lang/Integer;");
        }
    }

    public Java.Lang.Float Speed
    {
        [Register("getSpeed", "()Ljava/lang/Float;", "")] get
        {
            return GetObjectResult<Java.Lang.Float>("getSpeed.()Ljava/lang/Float;");
        }
    }

    public string SpotIdentifier
    {
        [Register("getSpotIdentifier", "()Ljava/lang/String;", "")] get
        {
            return GetStringResult("getSpotIdentifier.()Ljava/lang/String;");
        }
    }

    public string State
    {
        [Register("getState", "()Ljava/lang/String;", "")] get
        {
            return GetStringResult("getState.()Ljava/lang/String;");
        }
    }

    /// <summary>
    /// Builds the Java object from all seventeen values; the Register attribute ties this
    /// constructor to the Java constructor with the same descriptor.
    /// </summary>
    [Register(".ctor", ConstructorSignature, "")]
    public unsafe OrderEventInfo(int orderId, OrderEventType eventType, Java.Lang.Double latitude, Java.Lang.Double longitude, Java.Lang.Float speed, Java.Lang.Float accuracy, Java.Lang.Integer etaSeconds, string customerState, IList<Beacon> beacons, Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState locationPermission, string state, Java.Lang.Integer possibleWrongSiteId, string customerRatingComments, string spotIdentifier, Java.Lang.Integer customerRatingValue, string etaSource, Instant locationAt) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // The base constructor was given IntPtr.Zero, so the handle is normally zero here; if one
        // is already attached, no second Java object is created.
        if (base.Handle != IntPtr.Zero)
        {
            return;
        }

        // Each string becomes a new JNI local reference; a null string gives a zero handle, which
        // reaches Java as null.
        IntPtr customerStateHandle = JNIEnv.NewString(customerState);
        // The beacon list is turned into a Java list local reference for slot 8.
        IntPtr beaconsHandle = JavaList<Beacon>.ToLocalJniHandle(beacons);
        IntPtr stateHandle = JNIEnv.NewString(state);
        IntPtr commentsHandle = JNIEnv.NewString(customerRatingComments);
        IntPtr spotHandle = JNIEnv.NewString(spotIdentifier);
        IntPtr etaSourceHandle = JNIEnv.NewString(etaSource);
        // The finally block runs even when the Java constructor throws, so the local references
        // created above are always released.
        try
        {
            // Seventeen slots on the stack, one per descriptor parameter; slot 0 is the int order
            // ID, slot 8 the list, slot 16 the Instant, so adding a field means changing the array
            // size, every later index and the descriptor together.
            JniArgumentValue* ptr = stackalloc JniArgumentValue[17];
            *ptr = new JniArgumentValue(orderId);
            // HandleOf passes zero for a null wrapper, so a null eventType or latitude arrives in
            // Java as null.
            ptr[1] = new JniArgumentValue(HandleOf(eventType));
            ptr[2] = new JniArgumentValue(HandleOf(latitude));
            ptr[3] = new JniArgumentValue(HandleOf(longitude));
            ptr[4] = new JniArgumentValue(HandleOf(speed));
            ptr[5] = new JniArgumentValue(HandleOf(accuracy));
            ptr[6] = new JniArgumentValue(HandleOf(etaSeconds));
            ptr[7] = new JniArgumentValue(customerStateHandle);
            ptr[8] = new JniArgumentValue(beaconsHandle);
            ptr[9] = new JniArgumentValue(HandleOf(locationPermission));
            ptr[10] = new JniArgumentValue(stateHandle);
            ptr[11] = new JniArgumentValue(HandleOf(possibleWrongSiteId));
            ptr[12] = new JniArgumentValue(commentsHandle);
            ptr[13] = new JniArgumentValue(spotHandle);
            ptr[14] = new JniArgumentValue(HandleOf(customerRatingValue));
            ptr[15] = new JniArgumentValue(etaSourceHandle);
            ptr[16] = new JniArgumentValue(HandleOf(locationAt));
            // Start returns a local reference to the new Java object, SetHandle hands that
            // reference to this wrapper, and Finish completes construction against the
            // now-registered peer; the three calls must stay in this order.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), ptr);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, ptr);
        }
        finally
        {
            // The Java object keeps its own references to these strings and the list, so the local
            // references are needed only for the call; deleting them keeps the limited
            // local-reference table from filling when many events are built.
            JNIEnv.DeleteLocalRef(customerStateHandle);
            JNIEnv.DeleteLocalRef(beaconsHandle);
            JNIEnv.DeleteLocalRef(stateHandle);
            JNIEnv.DeleteLocalRef(commentsHandle);
            JNIEnv.DeleteLocalRef(spotHandle);
            JNIEnv.DeleteLocalRef(etaSourceHandle);
            // HandleOf read raw handles out of these wrappers, so they must not be collected, and
            // their Java references released, before the native call has used them.
            GC.KeepAlive(eventType);
            GC.KeepAlive(latitude);
            GC.KeepAlive(longitude);
            GC.KeepAlive(speed);
            GC.KeepAlive(accuracy);
            GC.KeepAlive(etaSeconds);
            GC.KeepAlive(beacons);
            GC.KeepAlive(locationPermission);
            GC.KeepAlive(possibleWrongSiteId);
            GC.KeepAlive(customerRatingValue);
            GC.KeepAlive(locationAt);
        }
    }

    /// <summary>
    /// ComponentN returns the field at position N of the constructor descriptor: component1 is the
    /// order ID, component9 the beacons and component17 the location time.
    /// </summary>
    [Register("component1", "()I", "")]
    public int Component1()
    {
        return GetIntResult("component1.()I");
    }

    /// <summary>
    /// Members are in name order as text, so component10 through component17 come between
    /// component1 and component2.
    /// </summary>
    [Register("component10", "()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;", "")]
    public Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState Component10()
    {
        return GetObjectResult<Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState>("component10.()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;");
    }

    [Register("component11", "()Ljava/lang/String;", "")]
    public string Component11()
    {
        return GetStringResult("component11.()Ljava/lang/String;");
    }

    [Register("component12", "()Ljava/lang/Integer;", "")]
    public Java.Lang.Integer Component12()
    {
        return GetObjectResult<Java.Lang.Integer>("component12.()Ljava/lang/Integer;");
    }

    [Register("component13", "()Ljava/lang/String;", "")]
    public string Component13()
    {
        return GetStringResult("component13.()Ljava/lang/String;");
    }

    [Register("component14", "()Ljava/lang/String;", "")]
    public string Component14()
    {
        return GetStringResult("component14.()Ljava/lang/String;");
    }

    [Register("component15", "()Ljava/lang/Integer;", "")]
    public Java.Lang.Integer Component15()
    {
        return GetObjectResult<Java.Lang.Integer>("component15.()Ljava/lang/Integer;");
    }

    [Register("component16", "()Ljava/lang/String;", "")]
    public string Component16()
    {
        return GetStringResult("component16.()Ljava/lang/String;");
    }

    [Register("component17", "()Lorg/threeten/bp/Instant;", "")]
    public Instant Component17()
    {
        return GetObjectResult<Instant>("component17.()Lorg/threeten/bp/Instant;");
    }

    [Register("component2", "()Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", "")]
    public OrderEventType Component2()
    {
        return GetObjectResult<OrderEventType>("component2.()Lcom/belderel/quavilia/sdk/data/order/OrderEventType;");
    }

    [Register("component3", "()Ljava/lang/Double;", "")]
    public Java.Lang.Double Component3()
    {
        return GetObjectResult<Java.Lang.Double>("component3.()Ljava/lang/Double;");
    }

    [Register("component4", "()Ljava/lang/Double;", "")]
    public Java.Lang.Double Component4()
    {
        return GetObjectResult<Java.Lang.Double>("component4.()Ljava/lang/Double;");
    }

    [Register("component5", "()Ljava/lang/Float;", "")]
    public Java.Lang.Float Component5()
    {
        return GetObjectResult<Java.Lang.Float>("component5.()Ljava/lang/Float;");
    }

    [Register("component6", "()Ljava/lang/Float;", "")]
    public Java.Lang.Float Component6()
    {
        return GetObjectResult<Java.Lang.Float>("component6.()Ljava/lang/Float;");
    }

    [Register("component7", "()Ljava/lang/Integer;", "")]
    public Java.Lang.Integer Component7()
    {
        return GetObjectResult<Java.Lang.Integer>("component7.()Ljava/lang/Integer;");
    }

    [Register("component8", "()Ljava/lang/String;", "")]
    public string Component8()
    {
        return GetStringResult("component8.()Ljava/lang/String;");
    }

    [Register("component9", "()Ljava/util/List;", "")]
    public IList<Beacon> Component9()
    {
        return GetListResult("component9.()Ljava/util/List;");
    }

    /// <summary>
    /// Calls the Java copy method with all seventeen values; the managed signature has no defaults,
    /// so to change one field the caller passes the current value of every other, for example
    /// info.OrderId as the first argument.
    /// </summary>
    [Register("copy", "(ILcom/belderel/quavilia/sdk/data/order/OrderEventType;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Float;Ljava/lang/Float;Ljava/lang/Integer;Ljava/lang/String;Ljava/util/List;Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lorg/threeten/bp/Instant;)Lcom/belderel/quavilia/sdk/data/order/OrderEventInfo;", "")]
    public unsafe OrderEventInfo Copy(int orderId, OrderEventType eventType, Java.Lang.Double latitude, Java.Lang.Double longitude, Java.Lang.Float speed, Java.Lang.Float accuracy, Java.Lang.Integer etaSeconds, string customerState, IList<Beacon> beacons, Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState locationPermission, string state, Java.Lang.Integer possibleWrongSiteId, string customerRatingComments, string spotIdentifier, Java.Lang.Integer customerRatingValue, string etaSource, Instant locationAt)
    {
        // Same conversion and cleanup as the constructor, with local references released in the
        // finally block whether or not the call succeeds.
        IntPtr customerStateHandle = JNIEnv.NewString(customerState);
        IntPtr beaconsHandle = JavaList<Beacon>.ToLocalJniHandle(beacons);
        IntPtr stateHandle = JNIEnv.NewString(state);
        IntPtr commentsHandle = JNIEnv.NewString(customerRatingComments);
        IntPtr spotHandle = JNIEnv.NewString(spotIdentifier);
        IntPtr etaSourceHandle = JNIEnv.NewString(etaSource);
        try
        {
            JniArgumentValue* ptr = stackalloc JniArgumentValue[17];
            *ptr = new JniArgumentValue(orderId);
            ptr[1] = new JniArgumentValue(HandleOf(eventType));
            ptr[2] = new JniArgumentValue(HandleOf(latitude));
            ptr[3] = new JniArgumentValue(HandleOf(longitude));
            ptr[4] = new JniArgumentValue(HandleOf(speed));
            ptr[5] = new JniArgumentValue(HandleOf(accuracy));
            ptr[6] = new JniArgumentValue(HandleOf(etaSeconds));
            ptr[7] = new JniArgumentValue(customerStateHandle);
            ptr[8] = new JniArgumentValue(beaconsHandle);
            ptr[9] = new JniArgumentValue(HandleOf(locationPermission));
            ptr[10] = new JniArgumentValue(stateHandle);
            ptr[11] = new JniArgumentValue(HandleOf(possibleWrongSiteId));
            ptr[12] = new JniArgumentValue(commentsHandle);
            ptr[13] = new JniArgumentValue(spotHandle);
            ptr[14] = new JniArgumentValue(HandleOf(customerRatingValue));
            ptr[15] = new JniArgumentValue(etaSourceHandle);
            ptr[16] = new JniArgumentValue(HandleOf(locationAt));
            // Non-virtual call on this instance; the descriptor string is both the lookup key and
            // the exact Java signature, so it must match the argument slots one for one.
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(ILcom/belderel/quavilia/sdk/data/order/OrderEventType;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Float;Ljava/lang/Float;Ljava/lang/Integer;Ljava/lang/String;Ljava/util/List;Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lorg/threeten/bp/Instant;)Lcom/belderel/quavilia/sdk/data/order/OrderEventInfo;", this, ptr);
            // TransferLocalRef gives the returned reference to the new wrapper, which then owns
            // it; a null result from Java yields null.
            return Java.Lang.Object.GetObject<OrderEventInfo>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(customerStateHandle);
            JNIEnv.DeleteLocalRef(beaconsHandle);
            JNIEnv.DeleteLocalRef(stateHandle);
            JNIEnv.DeleteLocalRef(commentsHandle);
            JNIEnv.DeleteLocalRef(spotHandle);
            JNIEnv.DeleteLocalRef(etaSourceHandle);
            GC.KeepAlive(eventType);
            GC.KeepAlive(latitude);
            GC.KeepAlive(longitude);
            GC.KeepAlive(speed);
            GC.KeepAlive(accuracy);
            GC.KeepAlive(etaSeconds);
            GC.KeepAlive(beacons);
            GC.KeepAlive(locationPermission);
            GC.KeepAlive(possibleWrongSiteId);
            GC.KeepAlive(customerRatingValue);
            GC.KeepAlive(locationAt);
        }
    }

    /// <summary>
    /// Maps a null wrapper to a zero handle so optional Java object arguments can be left out.
    /// </summary>
    private static IntPtr HandleOf(Java.Lang.Object value)
    {
        return value == null ? IntPtr.Zero : value.Handle;
    }

    /// <summary>
    /// Shared by every object-typed getter and ComponentN: the null pointer means no arguments, and
    /// the returned local reference is handed to the wrapper, which takes ownership of it.
    /// </summary>
    private unsafe T GetObjectResult<T>(string encodedMember) where T : class, IJavaObject
    {
        JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
        return Java.Lang.Object.GetObject<T>(result.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Converts the Java string to a managed string and releases the local reference in the same
    /// step; a null Java string gives null.
    /// </summary>
    private unsafe string GetStringResult(string encodedMember)
    {
        JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
        return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Builds the managed beacon list from the returned reference and takes ownership of that
    /// reference.
    /// </summary>
    private unsafe IList<Beacon> GetListResult(string encodedMember)
    {
        JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
        return JavaList<Beacon>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Primitive result, so no JNI reference is created or has to be freed.
    /// </summary>
    private unsafe int GetIntResult(string encodedMember)
    {
        return _members.InstanceMethods.InvokeNonvirtualInt32Method(encodedMember, this, null);
    }
}
