/*
 * Exposes a Java abstract class that reports an installation identifier and forwards referrer
 * details. The invoker class stands in when a Java instance of the abstract type has to be
 * wrapped. Every member routes through a JniPeerMembers table keyed by the same Java class name.
 * ProcessReferrerInfo is protected, so only subclasses can pass referrer data to Java.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	[Register ("io/branch/referral/AppStoreReferrer", DoNotGenerateAcw = true)]
	public abstract class AppStoreReferrer : Java.Lang.Object {
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AppStoreReferrer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe AppStoreReferrer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "()V";
			if (Handle != IntPtr.Zero)
				return;
			var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (signature, this, null);
		}

		public static unsafe string InstallationID {
			[Register ("getInstallationID", "()Ljava/lang/String;", "")]
			get {
				const string id = "getInstallationID.()Ljava/lang/String;";
				// Static call with no arguments, so null is passed instead of an argument array.
				var result = _members.StaticMethods.InvokeObjectMethod (id, null);
				// TransferLocalRef lets the conversion release the returned local reference once
				// the Java string is copied into a managed string.
				return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("processReferrerInfo", "(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V", "")]
		protected static unsafe void ProcessReferrerInfo (Context context, string rawReferrerString, long referrerClickTS, long installClickTS, string store)
		{
			const string id = "processReferrerInfo.(Landroid/content/Context;Ljava/lang/String;JJLjava/lang/String;)V";
			// Each string becomes a JNI local reference that the finally block releases, whether
			// or not the call throws.
			IntPtr native_rawReferrerString = JNIEnv.NewString (rawReferrerString);
			IntPtr native_store = JNIEnv.NewString (store);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [5];
				args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				args [1] = new JniArgumentValue (native_rawReferrerString);
				// Both timestamps go to Java as longs, matching the two J entries in the signature
				// between the first String and the last one.
				args [2] = new JniArgumentValue (referrerClickTS);
				args [3] = new JniArgumentValue (installClickTS);
				args [4] = new JniArgumentValue (native_store);
				_members.StaticMethods.InvokeVoidMethod (id, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rawReferrerString);
				JNIEnv.DeleteLocalRef (native_store);
				// Keeps the Context alive until the Java call finishes, so its handle is not
				// collected mid-call.
				GC.KeepAlive (context);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/AppStoreReferrer", typeof (AppStoreReferrer));
	}

	/// <summary>
	/// Concrete subclass the binding runtime can instantiate around a Java object whose managed
	/// type, AppStoreReferrer, is abstract.
	/// </summary>
	[Register ("io/branch/referral/AppStoreReferrer", DoNotGenerateAcw = true)]
	internal class AppStoreReferrerInvoker : AppStoreReferrer {
		public AppStoreReferrerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A separate table registered for the invoker type, so ThresholdType reports
		/// AppStoreReferrerInvoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/AppStoreReferrer", typeof (AppStoreReferrerInvoker));
	}
}
