/*
 * Makes a Java Android Service usable from .NET. The parameterless constructor creates the Java
 * service object. The lifecycle overrides OnStartCommand, OnBind and OnDestroy, and the methods A
 * and B, all forward to the Java implementations without virtual dispatch. Arguments and results
 * are converted at the JNI boundary. Since the class and each override are sealed, managed code
 * cannot replace what the Java side does.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Notify.Beacon {
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/beacon/BeaconService", DoNotGenerateAcw=true)]
	public sealed partial class BeaconService : global::Android.App.Service {
		/// <summary>
		/// JNI handle of the Java service class, taken from _members.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle and managed type that the runtime uses as the reference point for this
		/// binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java service object that already exists; used by the runtime, not by callers.
		/// </summary>
		internal BeaconService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		/// <summary>
		/// With no arguments, the constructor signature is "()V" and null replaces the argument
		/// array in both creation calls.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe BeaconService () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer already exists, so no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// Binding the handle before FinishCreateInstance ensures the Java constructor runs
				// on an object already tied to this wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("a", "()V", "")]
		public unsafe void A ()
		{
			try {
				// Runs the Java method by exact name and signature without virtual dispatch; no
				// arguments are passed.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("a.()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("b", "()V", "")]
		public unsafe void B ()
		{
			try {
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("b.()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "")]
		public sealed override unsafe global::Android.OS.IBinder? OnBind (global::Android.Content.Intent? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null intent is sent as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("onBind.(Landroid/content/Intent;)Landroid/os/IBinder;", this, __args);
				// The returned binder is wrapped as an IBinder and its local reference is taken
				// over; a Java null gives null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("onDestroy", "()V", "")]
		public sealed override unsafe void OnDestroy ()
		{
			try {
				// Forwards destruction to the Java service's own onDestroy.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onDestroy.()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("onStartCommand", "(Landroid/content/Intent;II)I", "")]
		public sealed override unsafe global::Android.App.StartCommandResult OnStartCommand (global::Android.Content.Intent? p0, [global::Android.Runtime.GeneratedEnum] global::Android.App.StartCommandFlags p1, int p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The flags enum and the start id cross JNI as plain ints, matching the "II" in
				// the signature.
				__args [1] = new JniArgumentValue ((int) p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("onStartCommand.(Landroid/content/Intent;II)I", this, __args);
				// The int returned by Java is cast straight to StartCommandResult, with no check
				// against the enum's defined values.
				return (global::Android.App.StartCommandResult) __rm;
			} finally {
				// Only the intent has a managed wrapper to keep alive; the two int arguments need
				// none.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Static member table binding the Java class name to this type; every call above resolves
		/// its method through it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/beacon/BeaconService", typeof (BeaconService));
	}
}
