/*
 * Mirrors a Java enum as a sealed managed subclass of Java.Lang.Enum and exposes its APP and
 * CONTACT constants as static properties. Each property reads the Java static field again on every
 * access and wraps the reference that comes back. ValueOf and Values call the enum's static Java
 * methods to look up a constant by name or to list all of them. The constructor is internal, so
 * callers get instances only from these members.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace ElnoNix.RemoteData
{
    [global::Android.Runtime.Register("com/elnonix/remotedata/RemoteDataSource", DoNotGenerateAcw = true)]
    public sealed class RemoteDataSource : global::Java.Lang.Enum
    {
        [global::Android.Runtime.Register("APP")]
        public static global::ElnoNix.RemoteData.RemoteDataSource App
        {
            get
            {
                const string __id = "APP.Lcom/elnonix/remotedata/RemoteDataSource;";

                // No value is cached, so every get makes a JNI static field read; TransferLocalRef
                // hands the returned local reference to the wrapper.
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataSource>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("CONTACT")]
        public static global::ElnoNix.RemoteData.RemoteDataSource Contact
        {
            get
            {
                const string __id = "CONTACT.Lcom/elnonix/remotedata/RemoteDataSource;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataSource>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Although it is declared below the properties, this field is initialized before any of
        /// them can read it, because type initialization runs before the first static access.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/elnonix/remotedata/RemoteDataSource", typeof(RemoteDataSource));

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
        /// Internal, so code outside this assembly cannot wrap an arbitrary handle as this enum.
        /// </summary>
        internal RemoteDataSource(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/elnonix/remotedata/RemoteDataSource;", "")]
        public static unsafe global::ElnoNix.RemoteData.RemoteDataSource ValueOf(string value)
        {
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/elnonix/remotedata/RemoteDataSource;";
            // The .NET string becomes a Java local reference, which is deleted in finally even
            // when Java's valueOf throws because the name matches no constant.
            IntPtr native_value = JNIEnv.NewString(value);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_value);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataSource>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        [global::Android.Runtime.Register("values", "()[Lcom/elnonix/remotedata/RemoteDataSource;", "")]
        public static unsafe global::ElnoNix.RemoteData.RemoteDataSource[] Values()
        {
            const string __id = "values.()[Lcom/elnonix/remotedata/RemoteDataSource;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // GetArray takes ownership of the returned Java array reference and copies its
            // elements into a managed RemoteDataSource array.
            return (global::ElnoNix.RemoteData.RemoteDataSource[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::ElnoNix.RemoteData.RemoteDataSource));
        }

    }
}
