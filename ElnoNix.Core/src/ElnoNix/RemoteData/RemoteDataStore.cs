/*
 * Binds the Java class com/elnonix/remotedata/RemoteDataStore, a DataManager subclass, so .NET
 * code can create it from a Context, an app key and a database name, read its payload set and save
 * payloads. Managed members call the matching Java methods through the shared _members table. The
 * n_ methods work the other way: they convert Java handles into managed objects and invoke the
 * virtual members, which lets a managed subclass override getPayloads, onCreate and savePayloads.
 * Sets of RemoteDataPayload cross the boundary through JavaSet, which wraps an incoming
 * java.util.Set handle or produces one from a managed collection.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database.Sqlite;
using Android.Runtime;
using Java.Interop;
using ElnoNix.Util;

namespace ElnoNix.RemoteData
{
    [global::Android.Runtime.Register("com/elnonix/remotedata/RemoteDataStore", DoNotGenerateAcw = true)]
    public class RemoteDataStore : DataManager
    {
        /// <summary>
        /// Caches the Java class and method lookups for RemoteDataStore; its type name must match
        /// the Register attribute.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/elnonix/remotedata/RemoteDataStore", typeof(RemoteDataStore));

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
        /// Wraps an existing Java object; transfer decides whether this peer takes ownership of
        /// javaReference.
        /// </summary>
        protected RemoteDataStore(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }


        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe RemoteDataStore(global::Android.Content.Context context, string appKey, string dbName) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java object is already attached, so a second Java instance is
            // not made and left without a peer.
            if (Handle != IntPtr.Zero)
                return;

            // Both Java strings are created before the try block and released in finally, whether
            // construction succeeds or throws.
            IntPtr native_appKey = JNIEnv.NewString(appKey);
            IntPtr native_dbName = JNIEnv.NewString(dbName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                // A null context is passed to Java as a null reference.
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue(native_appKey);
                __args[2] = new JniArgumentValue(native_dbName);
                // The signature string given to StartCreateInstance and FinishCreateInstance must
                // match the Register attribute; passing the runtime type lets a managed subclass
                // get its own Java counterpart.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", this.GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_appKey);
                JNIEnv.DeleteLocalRef(native_dbName);
                // Keeps the context peer alive until the Java constructor has finished using its
                // handle.
                GC.KeepAlive(context);
            }

        }

        /// <summary>
        /// Cached callback for getPayloads; it is created on the first request and reused after
        /// that.
        /// </summary>
        static Delegate cb_getPayloads;
#pragma warning disable 0169
        static Delegate GetGetPayloadsHandler()
        {
            if (cb_getPayloads == null)
                cb_getPayloads = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPayloads);
            return cb_getPayloads;
        }

        /// <summary>
        /// Java asks for the payloads of a managed subclass: the collection returned by the virtual
        /// Payloads is converted into a new local java.util.Set reference, which is handed back to
        /// Java as the result.
        /// </summary>
        static IntPtr n_GetPayloads(IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RemoteData.RemoteDataStore __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataStore>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaSet<global::ElnoNix.RemoteData.RemoteDataPayload>.ToLocalJniHandle(__this.Payloads);
        }
#pragma warning restore 0169

        public virtual unsafe global::System.Collections.Generic.ICollection<global::ElnoNix.RemoteData.RemoteDataPayload> Payloads
        {
            [global::Android.Runtime.Register("getPayloads", "()Ljava/util/Set;", "GetGetPayloadsHandler")]
            get
            {
                const string __id = "getPayloads.()Ljava/util/Set;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // Takes over the returned local reference and wraps the Java set as a managed
                    // ICollection of RemoteDataPayload.
                    return global::Android.Runtime.JavaSet<global::ElnoNix.RemoteData.RemoteDataPayload>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_;
#pragma warning disable 0169
        static Delegate GetOnCreate_Landroid_database_sqlite_SQLiteDatabase_Handler()
        {
            if (cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_ == null)
                cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnCreate_Landroid_database_sqlite_SQLiteDatabase_);
            return cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_;
        }

        /// <summary>
        /// Routes Java calls to onCreate to the managed OnCreate; the database handle is wrapped
        /// without taking ownership.
        /// </summary>
        static void n_OnCreate_Landroid_database_sqlite_SQLiteDatabase_(IntPtr jnienv, IntPtr native__this, IntPtr native_db)
        {
            global::ElnoNix.RemoteData.RemoteDataStore __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataStore>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Database.Sqlite.SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase>(native_db, JniHandleOwnership.DoNotTransfer);
            __this.OnCreate(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("onCreate", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetOnCreate_Landroid_database_sqlite_SQLiteDatabase_Handler")]
        protected override unsafe void OnCreate(global::Android.Database.Sqlite.SQLiteDatabase db)
        {
            const string __id = "onCreate.(Landroid/database/sqlite/SQLiteDatabase;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null db is passed to Java as null; otherwise its handle is used, and KeepAlive
                // in finally keeps it valid for the duration of the call.
                __args[0] = new JniArgumentValue((db == null) ? IntPtr.Zero : ((global::Java.Lang.Object)db).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(db);
            }
        }

        static Delegate cb_savePayloads_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetSavePayloads_Ljava_util_Set_Handler()
        {
            if (cb_savePayloads_Ljava_util_Set_ == null)
                cb_savePayloads_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_SavePayloads_Ljava_util_Set_);
            return cb_savePayloads_Ljava_util_Set_;
        }

        /// <summary>
        /// Java passes its own set, so it is wrapped with DoNotTransfer and the caller keeps
        /// ownership of the reference.
        /// </summary>
        static bool n_SavePayloads_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_payloads)
        {
            global::ElnoNix.RemoteData.RemoteDataStore __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RemoteData.RemoteDataStore>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.ICollection<global::ElnoNix.RemoteData.RemoteDataPayload> p0 = global::Android.Runtime.JavaSet<global::ElnoNix.RemoteData.RemoteDataPayload>.FromJniHandle(native_payloads, JniHandleOwnership.DoNotTransfer);
            return __this.SavePayloads(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("savePayloads", "(Ljava/util/Set;)Z", "GetSavePayloads_Ljava_util_Set_Handler")]
        public virtual unsafe bool SavePayloads(global::System.Collections.Generic.ICollection<global::ElnoNix.RemoteData.RemoteDataPayload> payloads)
        {
            const string __id = "savePayloads.(Ljava/util/Set;)Z";

            // Produces a local java.util.Set reference for the managed collection; it is deleted
            // in finally after the Java call returns or throws.
            IntPtr native_payloads = global::Android.Runtime.JavaSet<global::ElnoNix.RemoteData.RemoteDataPayload>.ToLocalJniHandle(payloads);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_payloads);
                // The Java boolean result is returned as is; what true or false means is decided
                // by the Java savePayloads.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_payloads);
                GC.KeepAlive(payloads);
            }
        }


    }
}
