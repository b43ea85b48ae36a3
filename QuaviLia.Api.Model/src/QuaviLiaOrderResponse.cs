/*
 * Wraps three Java model classes for .NET: an order response that pairs an order with its included
 * data, the included data holding a list of pickup configurations, and a page descriptor made of
 * two strings and three integers. Each wrapper keeps a cached table of Java class and member
 * lookups, and every getter, componentN method and copy method goes through it as a nonvirtual JNI
 * call whose returned reference is then wrapped or converted. Managed arguments are turned into
 * JNI argument values first. Strings and lists become local references that are deleted in finally
 * blocks, and wrapped objects passed in are kept alive until the call ends. Constructors allocate
 * the Java object, bind it to the wrapper, then run the Java constructor, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model
{

    [Register("com/belderel/quavilia/api/model/OrderResponse", DoNotGenerateAcw = true)]
    public sealed class OrderResponse : Java.Lang.Object
    {
        /// <summary>
        /// Lookup table keyed by name.signature strings; each signature string below has to match
        /// the Java class exactly, or the lookup fails at run time.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/OrderResponse", typeof(OrderResponse));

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
        /// ThresholdClass and ThresholdType identify this wrapper's own Java class and managed type
        /// to the Java.Lang.Object base.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java object that already exists, such as one returned by Copy; transfer says
        /// whether the wrapper takes over the reference.
        /// </summary>
        internal OrderResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe OrderResponse()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Creation is skipped when a handle is already set. Otherwise the Java object is
            // allocated, bound with SetHandle, and only then constructed, so the peer is linked
            // before the Java constructor runs.
            if (!(Handle != IntPtr.Zero))
            {
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
        }

        [Register(".ctor", "(Lcom/belderel/quavilia/api/model/Order;Lcom/belderel/quavilia/api/model/OrdersIncluded;)V", "")]
        public unsafe OrderResponse(Com.Belderel.Quavilia.Api.Model.Order? p0, Com.Belderel.Quavilia.Api.Model.OrdersIncluded? p1)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard and creation order as the no-argument constructor. A null p0 or p1
            // reaches Java as a null reference; whether that is accepted is decided by the Java
            // constructor.
            if (!(Handle != IntPtr.Zero))
            {
                try
                {
                    // Two argument slots, filled in signature order: the Order handle first, then
                    // the OrdersIncluded handle.
                    JniArgumentValue* ptr = stackalloc JniArgumentValue[2];
                    // Only raw handles go into the buffer, so the wrappers p0 and p1 themselves
                    // must stay reachable until the JNI call ends.
                    ptr[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    ptr[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                    JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Lcom/belderel/quavilia/api/model/Order;Lcom/belderel/quavilia/api/model/OrdersIncluded;)V", GetType(), ptr);
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Lcom/belderel/quavilia/api/model/Order;Lcom/belderel/quavilia/api/model/OrdersIncluded;)V", this, ptr);
                }
                finally
                {
                    // Keeps p0 and p1 reachable up to this point, so the garbage collector cannot
                    // finalize them and release their Java references while their handles are
                    // still in use by the call above.
                    GC.KeepAlive(p0);
                    GC.KeepAlive(p1);
                }
            }
        }

        public unsafe Com.Belderel.Quavilia.Api.Model.Order? Data
        {
            [Register("getData", "()Lcom/belderel/quavilia/api/model/Order;", "")]
            get
            {
                // Calls getData without virtual dispatch on this class's own method ID, then wraps
                // the returned local reference and takes ownership of it.
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getData.()Lcom/belderel/quavilia/api/model/Order;", this, null);
                return GetObject<Com.Belderel.Quavilia.Api.Model.Order>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe Com.Belderel.Quavilia.Api.Model.OrdersIncluded? Included
        {
            [Register("getIncluded", "()Lcom/belderel/quavilia/api/model/OrdersIncluded;", "")]
            get
            {
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getIncluded.()Lcom/belderel/quavilia/api/model/OrdersIncluded;", this, null);
                return GetObject<Com.Belderel.Quavilia.Api.Model.OrdersIncluded>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("component1", "()Lcom/belderel/quavilia/api/model/Order;", "")]
        public unsafe Com.Belderel.Quavilia.Api.Model.Order? Component1()
        {
            // Same call path as the Data getter, with the Java method name component1 and the same
            // return type.
            JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Lcom/belderel/quavilia/api/model/Order;", this, null);
            return GetObject<Com.Belderel.Quavilia.Api.Model.Order>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("component2", "()Lcom/belderel/quavilia/api/model/OrdersIncluded;", "")]
        public unsafe Com.Belderel.Quavilia.Api.Model.OrdersIncluded? Component2()
        {
            // Same call path as the Included getter, with the Java method name component2 and the
            // same return type.
            JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Lcom/belderel/quavilia/api/model/OrdersIncluded;", this, null);
            return GetObject<Com.Belderel.Quavilia.Api.Model.OrdersIncluded>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Returns whatever the Java copy method gives for the two arguments, wrapped as a managed
        /// OrderResponse; nothing on this managed wrapper is changed.
        /// </summary>
        [Register("copy", "(Lcom/belderel/quavilia/api/model/Order;Lcom/belderel/quavilia/api/model/OrdersIncluded;)Lcom/belderel/quavilia/api/model/OrderResponse;", "")]
        public unsafe Com.Belderel.Quavilia.Api.Model.OrderResponse? Copy(Com.Belderel.Quavilia.Api.Model.Order? data, Com.Belderel.Quavilia.Api.Model.OrdersIncluded? included)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[2];
                // A null argument becomes a zero handle, which Java receives as null.
                ptr[0] = new JniArgumentValue(data == null ? IntPtr.Zero : data.Handle);
                ptr[1] = new JniArgumentValue(included == null ? IntPtr.Zero : included.Handle);
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Lcom/belderel/quavilia/api/model/Order;Lcom/belderel/quavilia/api/model/OrdersIncluded;)Lcom/belderel/quavilia/api/model/OrderResponse;", this, ptr);
                return GetObject<Com.Belderel.Quavilia.Api.Model.OrderResponse>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // In the finally block so both arguments stay reachable until the call has
                // finished, even when it throws.
                GC.KeepAlive(data);
                GC.KeepAlive(included);
            }
        }
    }
    [Register("com/belderel/quavilia/api/model/OrdersIncluded", DoNotGenerateAcw = true)]
    public sealed class OrdersIncluded : Java.Lang.Object
    {
        /// <summary>
        /// Lookup table for the Java class that holds the pickup configuration list.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/OrdersIncluded", typeof(OrdersIncluded));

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

        internal OrdersIncluded(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The Java constructor takes a java.util.List, so the managed list has to be converted
        /// into a Java list before the call.
        /// </summary>
        [Register(".ctor", "(Ljava/util/List;)V", "")]
        public unsafe OrdersIncluded(IList<Com.Belderel.Quavilia.Api.Model.PickupConfig>? p0)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (!(Handle != IntPtr.Zero))
            {
                // ToLocalJniHandle yields a Java List as a local reference; the finally block
                // deletes it after the constructor has run.
                IntPtr native_p0 = Android.Runtime.JavaList<Com.Belderel.Quavilia.Api.Model.PickupConfig>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                    ptr[0] = new JniArgumentValue(native_p0);
                    JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/util/List;)V", GetType(), ptr);
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/util/List;)V", this, ptr);
                }
                finally
                {
                    // Deleting this local reference does not free an object that Java still
                    // references, so it is safe to drop once the constructor has returned.
                    JNIEnv.DeleteLocalRef(native_p0);
                    // Keeps the managed list reachable until the conversion result is no longer in
                    // use.
                    GC.KeepAlive(p0);
                }
            }
        }

        public unsafe IList<Com.Belderel.Quavilia.Api.Model.PickupConfig>? PickupConfigs
        {
            [Register("getPickupConfigs", "()Ljava/util/List;", "")]
            get
            {
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPickupConfigs.()Ljava/util/List;", this, null);
                // FromJniHandle wraps the returned Java List as a managed IList and takes over the
                // local reference.
                return Android.Runtime.JavaList<Com.Belderel.Quavilia.Api.Model.PickupConfig>.FromJniHandle(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("component1", "()Ljava/util/List;", "")]
        public unsafe IList<Com.Belderel.Quavilia.Api.Model.PickupConfig>? Component1()
        {
            JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/util/List;", this, null);
            // Same Java List type and conversion as the PickupConfigs getter, through the method
            // named component1.
            return Android.Runtime.JavaList<Com.Belderel.Quavilia.Api.Model.PickupConfig>.FromJniHandle(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("copy", "(Ljava/util/List;)Lcom/belderel/quavilia/api/model/OrdersIncluded;", "")]
        public unsafe Com.Belderel.Quavilia.Api.Model.OrdersIncluded? Copy(IList<Com.Belderel.Quavilia.Api.Model.PickupConfig>? pickupConfigs)
        {
            // The argument list is converted the same way as in the constructor, and its local
            // reference is deleted in the finally block.
            IntPtr native_pickupConfigs = Android.Runtime.JavaList<Com.Belderel.Quavilia.Api.Model.PickupConfig>.ToLocalJniHandle(pickupConfigs);
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                ptr[0] = new JniArgumentValue(native_pickupConfigs);
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/util/List;)Lcom/belderel/quavilia/api/model/OrdersIncluded;", this, ptr);
                // The Java copy method's result is wrapped as a managed OrdersIncluded.
                return GetObject<Com.Belderel.Quavilia.Api.Model.OrdersIncluded>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_pickupConfigs);
                GC.KeepAlive(pickupConfigs);
            }
        }
    }
    [Register("com/belderel/quavilia/api/model/Pages", DoNotGenerateAcw = true)]
    public sealed class Pages : Java.Lang.Object
    {
        /// <summary>
        /// Lookup table for the page descriptor class.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/Pages", typeof(Pages));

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

        internal Pages(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Signature order is two Strings, then three ints, and the arguments p0 to p4 map onto it
        /// in that order.
        /// </summary>
        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;III)V", "")]
        public unsafe Pages(string? p0, string? p1, int p2, int p3, int p4)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (!(Handle != IntPtr.Zero))
            {
                // Both strings become local references before the try block, and both are deleted
                // in finally.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                IntPtr native_p1 = JNIEnv.NewString(p1);
                try
                {
                    // Five slots in signature order: the two string references, then the three
                    // ints passed by value, which need no cleanup.
                    JniArgumentValue* ptr = stackalloc JniArgumentValue[5];
                    ptr[0] = new JniArgumentValue(native_p0);
                    ptr[1] = new JniArgumentValue(native_p1);
                    ptr[2] = new JniArgumentValue(p2);
                    ptr[3] = new JniArgumentValue(p3);
                    ptr[4] = new JniArgumentValue(p4);
                    JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;III)V", GetType(), ptr);
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;III)V", this, ptr);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                    JNIEnv.DeleteLocalRef(native_p1);
                }
            }
        }

        public unsafe int Count
        {
            [Register("getCount", "()I", "")]
            get
            {
                // Integer getters return a primitive directly; no reference is created, so nothing
                // needs releasing.
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("getCount.()I", this, null);
            }
        }

        public unsafe int Current
        {
            [Register("getCurrent", "()I", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("getCurrent.()I", this, null);
            }
        }

        public unsafe string? Next
        {
            [Register("getNext", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getNext.()Ljava/lang/String;", this, null);
                // GetString turns the Java string into a managed string and takes over the local
                // reference.
                return JNIEnv.GetString(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe int Per
        {
            [Register("getPer", "()I", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("getPer.()I", this, null);
            }
        }

        public unsafe string? Previous
        {
            [Register("getPrevious", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPrevious.()Ljava/lang/String;", this, null);
                // Same conversion as the Next getter, through the method named getPrevious.
                return JNIEnv.GetString(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("component1", "()Ljava/lang/String;", "")]
        public unsafe string? Component1()
        {
            JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/lang/String;", this, null);
            // component1 and component2 both return Java strings and use the same conversion as
            // the string getters.
            return JNIEnv.GetString(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("component2", "()Ljava/lang/String;", "")]
        public unsafe string? Component2()
        {
            JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("component3", "()I", "")]
        public unsafe int Component3()
        {
            // component3 to component5 return ints directly through the same primitive call path
            // as the integer getters.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("component3.()I", this, null);
        }

        [Register("component4", "()I", "")]
        public unsafe int Component4()
        {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("component4.()I", this, null);
        }

        [Register("component5", "()I", "")]
        public unsafe int Component5()
        {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("component5.()I", this, null);
        }

        /// <summary>
        /// Parameter names give each slot: next, previous, current, count, per. For example,
        /// Copy("b", "a", 2, 10, 25) puts Java strings for "b" and "a" in slots 0 and 1 and the
        /// ints 2, 10 and 25 in slots 2 to 4.
        /// </summary>
        [Register("copy", "(Ljava/lang/String;Ljava/lang/String;III)Lcom/belderel/quavilia/api/model/Pages;", "")]
        public unsafe Com.Belderel.Quavilia.Api.Model.Pages? Copy(string? next, string? previous, int current, int count, int per)
        {
            // Both string arguments become local references before the call, and both are deleted
            // in the finally block.
            IntPtr native_next = JNIEnv.NewString(next);
            IntPtr native_previous = JNIEnv.NewString(previous);
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[5];
                ptr[0] = new JniArgumentValue(native_next);
                ptr[1] = new JniArgumentValue(native_previous);
                ptr[2] = new JniArgumentValue(current);
                ptr[3] = new JniArgumentValue(count);
                ptr[4] = new JniArgumentValue(per);
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/lang/String;Ljava/lang/String;III)Lcom/belderel/quavilia/api/model/Pages;", this, ptr);
                return GetObject<Com.Belderel.Quavilia.Api.Model.Pages>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs whether the call returns or throws, so neither string reference outlives
                // the method.
                JNIEnv.DeleteLocalRef(native_next);
                JNIEnv.DeleteLocalRef(native_previous);
            }
        }
    }
}
