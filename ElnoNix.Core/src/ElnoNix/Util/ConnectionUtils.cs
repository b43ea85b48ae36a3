/*
 * Gets a URL connection for a context and URL by calling one static Java method and wrapping the
 * returned Java object for C#. Both arguments go as JNI handles, and their managed wrappers are
 * kept alive until the call ends.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.util']/class[@name='ConnectionUtils']"
	[global::Android.Runtime.Register ("com/elnonix/util/ConnectionUtils", DoNotGenerateAcw=true)]
	public class ConnectionUtils : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/util/ConnectionUtils", typeof (ConnectionUtils));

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

		protected ConnectionUtils (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ConnectionUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once if this peer already wraps a Java object.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.util']/class[@name='ConnectionUtils']/method[@name='openSecureConnection' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.net.URL']]"
		[global::Android.Runtime.Register ("openSecureConnection", "(Landroid/content/Context;Ljava/net/URL;)Ljava/net/URLConnection;", "")]
		public static unsafe global::Java.Net.URLConnection? OpenSecureConnection (global::Android.Content.Context? context, global::Java.Net.URL? url)
		{
			const string __id = "openSecureConnection.(Landroid/content/Context;Ljava/net/URL;)Ljava/net/URLConnection;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or URL becomes a zero handle, which Java sees as null; nothing is
				// checked here.
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((url == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes over the returned local reference, and a null Java result
				// gives null; the finally block still runs before the value reaches the caller.
				return global::Java.Lang.Object.GetObject<global::Java.Net.URLConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keep both wrappers reachable until Java is done, so their handles are not freed
				// during the call.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (url);
			}
		}
	}
}
