/*
 * Makes a Java BroadcastReceiver usable from .NET, so the Android system and managed code can
 * refer to one receiver object. The parameterless constructor creates the Java receiver and binds
 * it to this wrapper. OnReceive passes the context and intent through to the Java onReceive
 * without virtual dispatch. All lookups use the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Notify.Geofence {
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/geofence/GeofenceBroadcastReceiver", DoNotGenerateAcw=true)]
	public sealed partial class GeofenceBroadcastReceiver : global::Android.Content.BroadcastReceiver {
		/// <summary>
		/// JNI handle of the Java receiver class.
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
		/// The runtime uses this class handle and managed type as the reference point for this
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
		/// Wraps a Java receiver that already exists; transfer decides whether this wrapper owns
		/// the reference.
		/// </summary>
		internal GeofenceBroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe GeofenceBroadcastReceiver () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call started with a zero handle, so a nonzero one means a Java object is
			// already attached.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				// Allocates the Java object, binds it with SetHandle, then runs its no-argument
				// constructor; the binding must come before construction.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public sealed override unsafe void OnReceive (global::Android.Content.Context? p0, global::Android.Content.Intent? p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null context or intent becomes a zero handle, received by Java as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Runs the Java class's own onReceive directly, bypassing virtual dispatch.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onReceive.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
			} finally {
				// Keeps both wrappers alive until the call returns, so their Java references
				// remain valid.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Binds the Java class name to this type for every lookup above.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/geofence/GeofenceBroadcastReceiver", typeof (GeofenceBroadcastReceiver));
	}
}
