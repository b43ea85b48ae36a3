/*
 * Exposes the Java class QuaviLiaApplication to managed code as a subclass of
 * Android.App.Application, reaching it through JNI. The static _members table resolves the Java
 * class and constructor, and every override reads from it. The public constructor creates the Java
 * object only when no handle exists yet.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia {
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/QuaviLiaApplication", DoNotGenerateAcw=true)]
	public class QuaviLiaApplication : global::Android.App.Application {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is the lookup table for the Java class. Its class name must match the Register
		/// attribute, or the class and constructor lookups target the wrong Java type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/QuaviLiaApplication", typeof (QuaviLiaApplication));
		/// <summary>
		/// The runtime uses this constructor when it wraps an existing Java instance. The transfer
		/// value says whether the new wrapper takes over that reference.
		/// </summary>
		protected QuaviLiaApplication (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe QuaviLiaApplication () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set, for example when the activation path created the Java
			// object first. Returning here avoids allocating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// The runtime type is passed, not typeof(QuaviLiaApplication), so a derived
				// managed type is resolved to its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef makes this wrapper the owner of the local reference returned by
				// the start call.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The same "()V" signature must be passed to both the start and finish calls so
				// that construction completes on the allocated object.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
