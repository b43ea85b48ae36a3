/*
 * Exposes the Java class com/elnonix/reactive/CompoundSubscription to .NET as a managed peer of
 * Subscription, with Add and Remove forwarded to the Java methods of the same names through JNI.
 * The static _members table resolves the Java class and method IDs that every member here uses.
 * Calls run both ways: Add and Remove pass the argument's handle into Java, while the n_ methods
 * let Java calls to add or remove reach a managed override. The handler getters build those
 * callback delegates on first request and reuse them after that.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Reactive
{
    [global::Android.Runtime.Register("com/elnonix/reactive/CompoundSubscription", DoNotGenerateAcw = true)]
    public class CompoundSubscription : Subscription
    {
        /// <summary>
        /// One table per class caches the Java class reference and member lookups; the JNI type
        /// name here must match the one in the Register attribute, or every call below resolves
        /// against the wrong class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/elnonix/reactive/CompoundSubscription", typeof(CompoundSubscription));

        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Reporting this exact Java class and managed type lets virtual invocations through
        /// _members tell an instance of this class apart from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
        /// <summary>
        /// Wraps a Java object that already exists; transfer decides whether this peer takes over
        /// the reference or leaves it with the caller.
        /// </summary>
        protected CompoundSubscription(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }


        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe CompoundSubscription() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already present when a Java object was attached before this body ran,
            // and creating a second one would replace it.
            if (Handle != global::System.IntPtr.Zero)
                return;

            const string __id = "()V";
            try
            {
                // Passing the runtime type gives a managed subclass its own Java counterpart; the
                // handle must be set before FinishCreateInstance runs the "()V" constructor on it.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }
            finally
            {
            }

        }

        /// <summary>
        /// Stays null until the runtime first asks for the add callback, then holds the same
        /// delegate for all later requests.
        /// </summary>
        static Delegate cb_add_Lcom_elnonix_reactive_Subscription_;
#pragma warning disable 0169
        static Delegate GetAdd_Lcom_elnonix_reactive_Subscription_Handler()
        {
            if (cb_add_Lcom_elnonix_reactive_Subscription_ == null)
                cb_add_Lcom_elnonix_reactive_Subscription_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Add_Lcom_elnonix_reactive_Subscription_);
            return cb_add_Lcom_elnonix_reactive_Subscription_;
        }

        /// <summary>
        /// Runs when Java calls add: both handles are looked up without taking ownership, and the
        /// virtual Add then dispatches to any managed override.
        /// </summary>
        static void n_Add_Lcom_elnonix_reactive_Subscription_(IntPtr jnienv, IntPtr native__this, IntPtr native_subscription)
        {
            global::ElnoNix.Reactive.CompoundSubscription __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Reactive.CompoundSubscription>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::ElnoNix.Reactive.Subscription p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Reactive.Subscription>(native_subscription, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.Add(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("add", "(Lcom/elnonix/reactive/Subscription;)V", "GetAdd_Lcom_elnonix_reactive_Subscription_Handler")]
        public virtual unsafe void Add(global::ElnoNix.Reactive.Subscription subscription)
        {
            const string __id = "add.(Lcom/elnonix/reactive/Subscription;)V";
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null subscription becomes a zero handle, which Java receives as null.
                __args[0] = new global::Java.Interop.JniArgumentValue((subscription == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)subscription).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps the managed subscription reachable until the Java call returns, so its
                // handle is not released while Java is still using it.
                global::System.GC.KeepAlive(subscription);
            }
        }

        static Delegate cb_remove_Lcom_elnonix_reactive_Subscription_;
#pragma warning disable 0169
        static Delegate GetRemove_Lcom_elnonix_reactive_Subscription_Handler()
        {
            if (cb_remove_Lcom_elnonix_reactive_Subscription_ == null)
                cb_remove_Lcom_elnonix_reactive_Subscription_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Remove_Lcom_elnonix_reactive_Subscription_);
            return cb_remove_Lcom_elnonix_reactive_Subscription_;
        }

        /// <summary>
        /// Mirrors the add callback: Java calls to remove are routed to the virtual Remove on the
        /// managed peer.
        /// </summary>
        static void n_Remove_Lcom_elnonix_reactive_Subscription_(IntPtr jnienv, IntPtr native__this, IntPtr native_subscription)
        {
            global::ElnoNix.Reactive.CompoundSubscription __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Reactive.CompoundSubscription>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::ElnoNix.Reactive.Subscription p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Reactive.Subscription>(native_subscription, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.Remove(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("remove", "(Lcom/elnonix/reactive/Subscription;)V", "GetRemove_Lcom_elnonix_reactive_Subscription_Handler")]
        public virtual unsafe void Remove(global::ElnoNix.Reactive.Subscription subscription)
        {
            const string __id = "remove.(Lcom/elnonix/reactive/Subscription;)V";
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // As in Add, a null subscription reaches Java as null, and the cast to
                // Java.Lang.Object supplies the handle.
                __args[0] = new global::Java.Interop.JniArgumentValue((subscription == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)subscription).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                global::System.GC.KeepAlive(subscription);
            }
        }
    }
}
