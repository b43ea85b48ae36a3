/*
 * Turns an int color into its Java string form by calling one static Java method; nothing is
 * worked out on the C# side, and the class has no instance state.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.util']/class[@name='ColorUtils']"
	[global::Android.Runtime.Register ("com/elnonix/util/ColorUtils", DoNotGenerateAcw=true)]
	public class ColorUtils : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/util/ColorUtils", typeof (ColorUtils));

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

		protected ColorUtils (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ColorUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already bound to a Java object, so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.util']/class[@name='ColorUtils']/method[@name='convertToString' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("convertToString", "(I)Ljava/lang/String;", "")]
		public static unsafe string? ConvertToString (int color)
		{
			const string __id = "convertToString.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
						// The int goes to Java unchanged, negative values included.
						__args [0] = new JniArgumentValue (color);
			// Static call with no instance, found by the signature key above.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Copies the Java string into a .NET string and releases the local reference; a null
			// Java result returns null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
