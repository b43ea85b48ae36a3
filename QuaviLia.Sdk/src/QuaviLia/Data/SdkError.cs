/*
 * Wraps a Java error object as a managed peer, so C# code can build one from an event type, an
 * integer code and a map of string lists, then read back its code, type and two strings. Every
 * member goes through the shared static _members table, which finds Java members by name and JNI
 * signature. Code and Type call the Java getters nonvirtually. Description and UserError call
 * virtually and also give Java native callbacks, so calls made from Java reach the managed
 * implementation.
 */
using Android.Runtime;

using Com.Belderel.Quavilia.Sdk.Jobs;

using Java.Interop;

using System;
using System.Collections.Generic;

namespace QuaviLia.Data
{
    [Register("com/belderel/quavilia/sdk/data/common/SdkError", DoNotGenerateAcw = true)]
    public class SdkError : Java.Lang.Object
    {
        /// <summary>
        /// All calls below look up their Java members here by signature string, so each signature
        /// must match the Java declaration exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/data/common/SdkError", typeof(SdkError));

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
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when wrapping an existing Java instance; transfer decides whether this peer takes
        /// ownership of javaReference.
        /// </summary>
        protected SdkError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;ILjava/util/Map;)V", "")]
        public unsafe SdkError(
            ResponseEventType p0,
            int p1,
            IDictionary<string, IList<string>> p2
        ) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and this peer is being
            // attached to it, so no second Java instance is created.
            if (Handle != IntPtr.Zero)
                return;
            IntPtr native_p2;
            // The map's local reference is released in the finally block, whether or not
            // construction succeeds.
            native_p2 = Android.Runtime.JavaDictionary<string, IList<string>>.ToLocalJniHandle(p2);
            try
            {
                // Arguments follow the Java constructor's order; a null p0 is passed as a zero
                // handle, which reaches Java as null.
                JniArgumentValue* jniArgumentValues = stackalloc JniArgumentValue[3] {
                        new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle),
                        new JniArgumentValue(p1),
                        new JniArgumentValue(native_p2)
                    };
                // The new Java reference is bound to this peer by SetHandle, which takes ownership
                // of the local reference, before FinishCreateInstance completes construction for
                // GetType(), which may be a managed subclass.
                var reference = _members.InstanceMethods.StartCreateInstance("(Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;ILjava/util/Map;)V", GetType(), jniArgumentValues);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;ILjava/util/Map;)V", this, jniArgumentValues);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p2);
                // Keeps p0 and p2 reachable until the JNI calls finish, so their Java handles stay
                // valid while in use.
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        public unsafe int Code
        {
            [Register("getCode", "()I", "")]
            get
            {
                const string __id = "getCode.()I";
                try
                {
                    // Nonvirtual dispatch always runs the Java SdkError getter, even for subclass
                    // instances.
                    var @__ret = _members.InstanceMethods.InvokeNonvirtualInt32Method(__id, this, null);
                    return @__ret;
                }
                finally
                {
                }
            }
        }

        public unsafe ResponseEventType Type
        {
            [Register("getType", "()Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;", "")]
            get
            {
                const string __id = "getType.()Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;";
                try
                {
                    var @__ret = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                    // Wraps the returned local reference as a ResponseEventType peer, taking
                    // ownership of that reference.
                    return Java.Lang.Object.GetObject<Com.Belderel.Quavilia.Sdk.Jobs.ResponseEventType>(@__ret.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Delegate cached after the first request and reused for later registrations.
        /// </summary>
        static Delegate cb_description;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Description; the runtime asks it for the native
        /// callback that Java uses.
        /// </summary>
        static Delegate GetDescriptionHandler()
        {
            if (cb_description == null)
                cb_description = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_Description);
            return cb_description;
        }

        static IntPtr n_Description(IntPtr jnienv, IntPtr native__this)
        {
            // Finds the managed peer for the Java object without taking ownership of the
            // reference, then runs its Description, which may be an override.
            var __this = GetObject<SdkError>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Description());
        }
#pragma warning restore 0169

        [Register("description", "()Ljava/lang/String;", "GetDescriptionHandler")]
        public virtual unsafe string Description()
        {
            const string __id = "description.()Ljava/lang/String;";
            try
            {
                // Virtual invocation, so an override of description in a Java subclass is honored.
                var @__ret = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return JNIEnv.GetString(@__ret.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        static Delegate cb_userError;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy pattern as GetDescriptionHandler, but for userError.
        /// </summary>
        static Delegate GetUserErrorHandler()
        {
            if (cb_userError == null)
                cb_userError = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_UserError);
            return cb_userError;
        }

        static IntPtr n_UserError(IntPtr jnienv, IntPtr native__this)
        {
            // Returns the managed UserError result to Java as a newly created Java string.
            var __this = GetObject<SdkError>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.UserError());
        }
#pragma warning restore 0169

        [Register("userError", "()Ljava/lang/String;", "GetUserErrorHandler")]
        public virtual unsafe string UserError()
        {
            const string __id = "userError.()Ljava/lang/String;";
            try
            {
                // The returned string reference is converted to a managed string, and the local
                // reference is handed over.
                var @__ret = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return JNIEnv.GetString(@__ret.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }
    }
}
