/*
 * Exposes two static Java argument checks to C#. Each call turns the message into a Java string,
 * passes it with the checked value to the static Java method and frees the string afterwards. What
 * happens on a false expression or null value is decided on the Java side; a Java exception raised
 * there reaches the caller as a managed exception after the cleanup runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.util']/class[@name='Checks']"
	[global::Android.Runtime.Register ("com/elnonix/util/Checks", DoNotGenerateAcw=true)]
	public class Checks : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/util/Checks", typeof (Checks));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Checks (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Checks () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once if this peer is already bound to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.util']/class[@name='Checks']/method[@name='checkArgument' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("checkArgument", "(ZLjava/lang/String;)V", "")]
		public static unsafe void CheckArgument (bool expression, string? message)
		{
			const string __id = "checkArgument.(ZLjava/lang/String;)V";
			// A null message gives a zero handle, which Java receives as null; otherwise this
			// method owns the new local string reference.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (expression);
				__args [1] = new JniArgumentValue (native_message);
				// Needs no instance: the static method is found by its signature key.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Freed even when the Java check throws, so failing checks leak no local
				// references.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.util']/class[@name='Checks']/method[@name='checkNotNull' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("checkNotNull", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public static unsafe void CheckNotNull (global::Java.Lang.Object? value, string? message)
		{
			const string __id = "checkNotNull.(Ljava/lang/Object;Ljava/lang/String;)V";
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null value is passed to Java as null instead of being rejected here.
				__args [0] = new JniArgumentValue ((value == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				__args [1] = new JniArgumentValue (native_message);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				// Keeps the value wrapper alive until the call ends so its handle stays valid.
				global::System.GC.KeepAlive (value);
			}
		}
	}
}
