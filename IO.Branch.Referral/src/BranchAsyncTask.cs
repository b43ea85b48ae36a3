/*
 * Wraps a generic Java AsyncTask subclass whose three type parameters appear on the managed side
 * as Java.Lang.Object. ExecuteTask hands work to the Java implementation. The invoker class lets
 * an abstract Java instance be wrapped and sends DoInBackground to that object's Java
 * implementation. Both methods copy the managed params array into a Java array, make the call,
 * then copy the elements back and free the array reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	[Register ("io/branch/referral/BranchAsyncTask", DoNotGenerateAcw = true)]
	[JavaTypeParameters (new string [] { "Params", "Progress", "Result" })]
	public abstract class BranchAsyncTask : AsyncTask {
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

		protected BranchAsyncTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BranchAsyncTask () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "()V";
			if (Handle != IntPtr.Zero)
				return;
			var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (signature, this, null);
		}

		[Register ("executeTask", "([Ljava/lang/Object;)Landroid/os/AsyncTask;", "")]
		public unsafe AsyncTask ExecuteTask (params Java.Lang.Object [] @params)
		{
			const string id = "executeTask.([Ljava/lang/Object;)Landroid/os/AsyncTask;";
			// The managed array is copied into a new Java array held by a local reference.
			IntPtr native__params = JNIEnv.NewArray<Java.Lang.Object> (@params);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (native__params);
				// A non-virtual call, so the Java class's own executeTask runs even if a subclass
				// overrides it.
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (id, this, args);
				// TransferLocalRef hands ownership of the returned reference to the wrapper given
				// back to the caller.
				return Java.Lang.Object.GetObject<AsyncTask> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and release happen only for a non-null array, and any elements Java
				// replaced are written back into the caller's @params.
				if (@params != null) {
					JNIEnv.CopyArray<Java.Lang.Object> (native__params, @params);
					JNIEnv.DeleteLocalRef (native__params);
				}
				GC.KeepAlive (@params);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/BranchAsyncTask", typeof (BranchAsyncTask));
	}

	[Register ("io/branch/referral/BranchAsyncTask", DoNotGenerateAcw = true)]
	internal class BranchAsyncTaskInvoker : BranchAsyncTask {
		public BranchAsyncTaskInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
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

		[Register ("doInBackground", "([Ljava/lang/Object;)Ljava/lang/Object;", "GetDoInBackground_arrayLjava_lang_Object_Handler")]
		protected override unsafe Java.Lang.Object DoInBackground (params Java.Lang.Object [] @params)
		{
			const string id = "doInBackground.([Ljava/lang/Object;)Ljava/lang/Object;";
			IntPtr native__params = JNIEnv.NewArray<Java.Lang.Object> (@params);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (native__params);
				// Abstract dispatch on the Java object, so the concrete Java subclass's
				// doInBackground produces the result.
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod (id, this, args);
				return Java.Lang.Object.GetObject<Java.Lang.Object> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (@params != null) {
					// Same copy-back as ExecuteTask: the caller's array sees any element Java
					// changed before the local reference is freed.
					JNIEnv.CopyArray<Java.Lang.Object> (native__params, @params);
					JNIEnv.DeleteLocalRef (native__params);
				}
				GC.KeepAlive (@params);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/BranchAsyncTask", typeof (BranchAsyncTaskInvoker));
	}
}
