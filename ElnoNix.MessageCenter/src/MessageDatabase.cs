/*
 * Wraps the Java Room database class for the message center: managed code can create it through
 * two static Java factories, and Java code can ask a managed subclass for its DAO. Java calls to
 * getDao reach the abstract Dao property through GetGetDaoHandler, which lazily builds and caches
 * a delegate to n_GetDao. n_GetDao finds the managed object for the Java this and returns a local
 * handle to its Dao. The protected constructor adopts an existing handle, while the public one
 * creates a new Java instance unless a handle is already set.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.MessageCenter
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDatabase']"
	[global::Android.Runtime.Register ("com/elnonix/messagecenter/MessageDatabase", DoNotGenerateAcw=true)]
	public abstract class MessageDatabase : global::AndroidX.Room.RoomDatabase {
		/// <summary>
		/// Delegate cached across all instances after the first call to GetGetDaoHandler.
		/// </summary>
		static System.Delegate cb_getDao;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Dao; it returns the native callback bound
		/// to Java's getDao.
		/// </summary>
		static System.Delegate GetGetDaoHandler ()
		{
			// Built only on first request; later calls reuse the cached delegate.
			if (cb_getDao == null)
				cb_getDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDao);
			return cb_getDao;
		}

		/// <summary>
		/// Callback for Java getDao: jnienv is the JNI environment and native__this the Java object
		/// being called.
		/// </summary>
		static IntPtr n_GetDao (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference to this belongs to the JNI call, not to the
			// wrapper.
			global::ElnoNix.MessageCenter.MessageDatabase __this = global::Java.Lang.Object.GetObject<global::ElnoNix.MessageCenter.MessageDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed Dao and returns a new local reference for Java to receive.
			return JNIEnv.ToLocalJniHandle (__this.Dao);
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI class handle taken from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Per-class cache of class and method IDs for MessageDatabase.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/messagecenter/MessageDatabase", typeof (MessageDatabase));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference, with transfer deciding who owns it.
		/// </summary>
		protected MessageDatabase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDatabase']/method[@name='getDao' and count(parameter)=0]"
		public abstract global::ElnoNix.MessageCenter.MessageDao Dao {
			// Binds Java getDao to the connector GetGetDaoHandler, so a Java call to getDao on a
			// managed subclass reaches this abstract property.
			[global::Android.Runtime.Register ("getDao", "()Lcom/elnonix/messagecenter/MessageDao;", "GetGetDaoHandler")]
			get;
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDatabase']/constructor[@name='MessageDatabase' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MessageDatabase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object exists and creating another is skipped.
			if (this.Handle != IntPtr.Zero)
				return;

			// No-argument Java constructor, signature "()V"; this.GetType() passes the runtime
			// subclass rather than MessageDatabase.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The wrapper takes ownership of the new reference before construction is finished.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDatabase']/method[@name='createDatabase' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.AirshipConfigOptions']]"
		[global::Android.Runtime.Register ("createDatabase", "(Landroid/content/Context;Lcom/elnonix/AirshipConfigOptions;)Lcom/elnonix/messagecenter/MessageDatabase;", "")]
		public static unsafe global::ElnoNix.MessageCenter.MessageDatabase CreateDatabase (global::Android.Content.Context context, global::ElnoNix.AirshipConfigOptions config)
		{
			// Static factory taking a Context and a config object and returning a MessageDatabase.
			const string __id = "createDatabase.(Landroid/content/Context;Lcom/elnonix/AirshipConfigOptions;)Lcom/elnonix/messagecenter/MessageDatabase;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or config becomes IntPtr.Zero and reaches Java as null.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned reference as a MessageDatabase and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.MessageCenter.MessageDatabase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay reachable until the Java factory has returned.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (config);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDatabase']/method[@name='createInMemoryDatabase' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("createInMemoryDatabase", "(Landroid/content/Context;)Lcom/elnonix/messagecenter/MessageDatabase;", "")]
		public static unsafe global::ElnoNix.MessageCenter.MessageDatabase CreateInMemoryDatabase (global::Android.Content.Context context)
		{
			// Second static factory, taking only a Context; its Java method is
			// createInMemoryDatabase.
			const string __id = "createInMemoryDatabase.(Landroid/content/Context;)Lcom/elnonix/messagecenter/MessageDatabase;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Uses the same wrapping and ownership rule as CreateDatabase.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.MessageCenter.MessageDatabase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

	}
}
