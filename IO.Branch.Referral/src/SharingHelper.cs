/*
 * Gives managed code access to a Java class and its nested Java enum by forwarding every call
 * across JNI through a JniPeerMembers table for each type. Each wrapper holds a handle to a Java
 * object. Constructors either adopt an existing reference or create a new Java instance. The
 * enum's static properties and methods read static fields or call static methods on the Java class
 * each time they are used, then turn the returned references into managed wrappers, arrays or
 * strings. The managed side keeps no copies beyond the member tables, so every value comes from
 * Java at the moment of the call.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Object = Java.Lang.Object;

namespace IO.Branch.Referral
{
    [Register("io/branch/referral/SharingHelper", DoNotGenerateAcw = true)]
    public class SharingHelper : Object
    {
        /// <summary>
        /// Member table for the outer Java class, keyed by its JNI path. Every lookup below passes
        /// a "name.signature" key that is resolved against this class when the call is made.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/SharingHelper", typeof(SharingHelper));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the shared member table instead of being
        /// looked up again.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns this type's own table so that base-class helpers resolve members against this
        /// Java class rather than a parent's.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Gives the runtime the Java class this wrapper binds, to compare against the class of an
        /// actual instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass, taken from the same member table so the two
        /// always describe the same binding.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java reference that already exists; transfer decides whether the wrapper takes
        /// over that reference or leaves it with the caller.
        /// </summary>
        protected SharingHelper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The base is given no handle, so the Java object is created here in three ordered steps.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe SharingHelper()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object is already attached, and creating another
            // would replace it.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() means a derived managed type gets an instance created for its own
            // Java class rather than this one.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle must be attached before FinishCreateInstance, which receives this and
            // runs the Java "()V" constructor on it. TransferLocalRef hands the local reference
            // over to the wrapper.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Wraps the nested Java enum. Managed code obtains constants only through the static
        /// properties, ValueOf or Values, because the only constructor adopts an existing
        /// reference.
        /// </summary>
        [Register("io/branch/referral/SharingHelper$SHARE_WITH", DoNotGenerateAcw = true)]
        public sealed class SHARE_WITH : Java.Lang.Enum
        {
            /// <summary>
            /// Separate table keyed by the nested class's "$" name, so enum lookups never resolve
            /// against the outer class.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("io/branch/referral/SharingHelper$SHARE_WITH", typeof(SHARE_WITH));

            /// <summary>
            /// Reads a static object field by a "NAME.descriptor" key and wraps the result, handing
            /// the local reference to GetObject. For example, Email passes "EMAIL." followed by the
            /// enum's own type descriptor. Each property calls this on every access, so two reads
            /// make two JNI field reads.
            /// </summary>
            private static SHARE_WITH GetConstant(string encodedField)
            {
                JniObjectReference value = _members.StaticFields.GetObjectValue(encodedField);
                return Object.GetObject<SHARE_WITH>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("EMAIL")]
            public static SHARE_WITH Email
            {
                get { return GetConstant("EMAIL.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("FACEBOOK")]
            public static SHARE_WITH Facebook
            {
                get { return GetConstant("FACEBOOK.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("FACEBOOK_MESSENGER")]
            public static SHARE_WITH FacebookMessenger
            {
                get { return GetConstant("FACEBOOK_MESSENGER.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("FLICKR")]
            public static SHARE_WITH Flickr
            {
                get { return GetConstant("FLICKR.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("GMAIL")]
            public static SHARE_WITH Gmail
            {
                get { return GetConstant("GMAIL.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("GOOGLE_DOC")]
            public static SHARE_WITH GoogleDoc
            {
                get { return GetConstant("GOOGLE_DOC.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("HANGOUT")]
            public static SHARE_WITH Hangout
            {
                get { return GetConstant("HANGOUT.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("INSTAGRAM")]
            public static SHARE_WITH Instagram
            {
                get { return GetConstant("INSTAGRAM.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("MESSAGE")]
            public static SHARE_WITH Message
            {
                get { return GetConstant("MESSAGE.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("PINTEREST")]
            public static SHARE_WITH Pinterest
            {
                get { return GetConstant("PINTEREST.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("SNAPCHAT")]
            public static SHARE_WITH Snapchat
            {
                get { return GetConstant("SNAPCHAT.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("TWITTER")]
            public static SHARE_WITH Twitter
            {
                get { return GetConstant("TWITTER.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("WECHAT")]
            public static SHARE_WITH Wechat
            {
                get { return GetConstant("WECHAT.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            [Register("WHATS_APP")]
            public static SHARE_WITH WhatsApp
            {
                // The key must use the Java constant's spelling, WHATS_APP with an underscore,
                // even though the managed name has none.
                get { return GetConstant("WHATS_APP.Lio/branch/referral/SharingHelper$SHARE_WITH;"); }
            }

            /// <summary>
            /// JNI handle of the nested enum class, not the outer one.
            /// </summary>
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
            /// Internal, so only this assembly and the runtime wrap enum references. Managed code
            /// has no way to create a new constant.
            /// </summary>
            internal SHARE_WITH(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls getAppName through abstract, virtual dispatch, so a constant that overrides
            /// the method in Java runs its own version.
            /// </summary>
            public unsafe string AppName
            {
                [Register("getAppName", "()Ljava/lang/String;", "")]
                get
                {
                    JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getAppName.()Ljava/lang/String;", this, null);
                    // Converts the Java string and releases its local reference. A null Java
                    // result comes back as null.
                    return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Forwards to the Java enum's static valueOf. A name that matches no constant makes
            /// the Java method throw, and that exception surfaces in managed code.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lio/branch/referral/SharingHelper$SHARE_WITH;", "")]
            public static unsafe SHARE_WITH ValueOf(string name)
            {
                // The Java string is created before the try so that the finally block can always
                // delete it, even when valueOf throws.
                IntPtr nativeName = JNIEnv.NewString(name);
                try
                {
                    // A one-slot argument buffer on the stack, valid only for the duration of this
                    // call.
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeName);
                    JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lio/branch/referral/SharingHelper$SHARE_WITH;", args);
                    return Object.GetObject<SHARE_WITH>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeName);
                }
            }

            /// <summary>
            /// Java's values() returns a fresh array on each call, so changing the returned managed
            /// array does not affect later calls.
            /// </summary>
            [Register("values", "()[Lio/branch/referral/SharingHelper$SHARE_WITH;", "")]
            public static unsafe SHARE_WITH[] Values()
            {
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lio/branch/referral/SharingHelper$SHARE_WITH;", null);
                // Copies the elements into a managed SHARE_WITH[] and releases the local reference
                // to the Java array.
                return (SHARE_WITH[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(SHARE_WITH));
            }
        }
    }
}
