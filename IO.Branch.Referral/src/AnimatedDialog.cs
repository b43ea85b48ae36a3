/*
 * Wraps a Java dialog class so managed code can create it and call its window-attribute setup.
 * Both public constructors build the Java object through the shared _members table, which also
 * serves the type handle properties. Java reaches a managed override through
 * n_SetDialogWindowAttributes, found through the handler name given in the Register attribute.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	[Register ("io/branch/referral/AnimatedDialog", DoNotGenerateAcw = true)]
	public class AnimatedDialog : global::Android.App.Dialog {
		/// <summary>
		/// Delegate for the Java-to-managed callback, created on first request and reused after
		/// that.
		/// </summary>
		static Delegate cb_setDialogWindowAttributes;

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

		/// <summary>
		/// Used by the runtime to wrap an existing Java object, with the handle and its ownership
		/// supplied by the caller.
		/// </summary>
		protected AnimatedDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;Z)V", "")]
		public unsafe AnimatedDialog (Context context, bool isFullWidthStyle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(Landroid/content/Context;Z)V";
			// A non-zero handle means a Java object is already bound to this instance, so building
			// another would give one managed wrapper two Java objects.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// Two slots, one per JNI parameter in the signature: the Context reference and the
				// Z (boolean) value.
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				args [1] = new JniArgumentValue (isFullWidthStyle);
				var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, args);
			} finally {
				// Keeps the managed Context reachable until the Java constructor returns, so its
				// handle stays valid during the call.
				GC.KeepAlive (context);
			}
		}

		[Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe AnimatedDialog (Context context, int theme) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(Landroid/content/Context;I)V";
			if (Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				args [1] = new JniArgumentValue (theme);
				var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		static Delegate GetSetDialogWindowAttributesHandler ()
		{
			if (cb_setDialogWindowAttributes == null)
				cb_setDialogWindowAttributes = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_V (n_SetDialogWindowAttributes));
			return cb_setDialogWindowAttributes;
		}

		static void n_SetDialogWindowAttributes (IntPtr jnienv, IntPtr native__this)
		{
			// The JNI caller owns this reference, so DoNotTransfer leaves it untouched while the
			// managed wrapper is found and its method runs.
			var self = Java.Lang.Object.GetObject<AnimatedDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.SetDialogWindowAttributes ();
		}

		[Register ("setDialogWindowAttributes", "()V", "GetSetDialogWindowAttributesHandler")]
		public virtual unsafe void SetDialogWindowAttributes ()
		{
			const string id = "setDialogWindowAttributes.()V";
			// Dispatches virtually on the Java side, so the Java class's implementation, or a Java
			// subclass's override, handles the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (id, this, null);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/AnimatedDialog", typeof (AnimatedDialog));
	}
}
