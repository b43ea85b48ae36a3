/*
 * Wraps two Java classes for .NET: an enumeration of order event kinds, and an order event
 * response object that has only a no-argument constructor. Each wrapper holds a cached table of
 * Java class and member lookups and reaches Java only through it. Constants are read as static
 * fields and the enumeration helpers are static method calls. The response object is created by
 * allocating a Java instance and then running its constructor. Every JNI local reference made
 * along the way is either handed to a wrapper or deleted before the call returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model
{
    [Register("com/belderel/quavilia/api/model/OrderEventType", DoNotGenerateAcw = true)]
    public sealed class OrderEventType : Java.Lang.Enum
    {
        /// <summary>
        /// Caches the Java class and the member IDs for this type, keyed by strings of the form
        /// name.signature; every constant and method below resolves through this table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/OrderEventType", typeof(OrderEventType));

        [Register("customerRating")]
        public static OrderEventType CustomerRating => GetObject<OrderEventType>(_members.StaticFields.GetObjectValue("customerRating.Lcom/belderel/quavilia/api/model/OrderEventType;").Handle, JniHandleOwnership.TransferLocalRef);
        [Register("locationUpdate")]
        public static OrderEventType LocationUpdate => GetObject<OrderEventType>(_members.StaticFields.GetObjectValue("locationUpdate.Lcom/belderel/quavilia/api/model/OrderEventType;").Handle, JniHandleOwnership.TransferLocalRef);
        [Register("permissionUpdate")]
        public static OrderEventType PermissionUpdate => GetObject<OrderEventType>(_members.StaticFields.GetObjectValue("permissionUpdate.Lcom/belderel/quavilia/api/model/OrderEventType;").Handle, JniHandleOwnership.TransferLocalRef);
        [Register("stateChange")]
        public static OrderEventType StateChange => GetObject<OrderEventType>(_members.StaticFields.GetObjectValue("stateChange.Lcom/belderel/quavilia/api/model/OrderEventType;").Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the cached lookup table rather than looked
        /// up by name each time.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Together with ThresholdType, identifies this wrapper's own Java class and managed type
        /// to the Java.Lang.Object base.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether the wrapper takes over
        /// the given reference or leaves it with the caller.
        /// </summary>
        internal OrderEventType(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/api/model/OrderEventType;", "")]
        public unsafe static OrderEventType ValueOf(string? p0)
        {
            // Turns the managed name into a Java string held as a local reference, which the
            // finally block deletes whether or not the call throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                // One-slot argument buffer on the stack; the slot order has to match the single
                // String parameter in the JNI signature.
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                ptr[0] = new JniArgumentValue(native_p0);
                JniObjectReference jniObjectReference = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/api/model/OrderEventType;", ptr);
                // Java's valueOf throws for a name that matches no constant, so an unknown name
                // ends in an exception rather than a null result.
                return GetObject<OrderEventType>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        [Register("values", "()[Lcom/belderel/quavilia/api/model/OrderEventType;", "")]
        public unsafe static OrderEventType[]? Values()
        {
            JniObjectReference jniObjectReference = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/belderel/quavilia/api/model/OrderEventType;", null);
            // The Java array arrives as a local reference; GetArray builds a managed array of
            // wrappers from it and takes ownership of that reference.
            return (OrderEventType[]?)JNIEnv.GetArray(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef, typeof(OrderEventType));
        }
    }
    [Register("com/belderel/quavilia/api/model/OrderEventResponse", DoNotGenerateAcw = true)]
    public sealed class OrderEventResponse : Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/OrderEventResponse", typeof(OrderEventResponse));

        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        internal OrderEventResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe OrderEventResponse()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor was given a zero handle, so this check normally passes; it only
            // skips creation when a Java peer is already attached to this wrapper.
            if (!(Handle != IntPtr.Zero))
            {
                // The Java object is allocated first and bound by SetHandle before
                // FinishCreateInstance runs the Java constructor, so the peer is linked before any
                // Java constructor code runs.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
        }
    }
}
