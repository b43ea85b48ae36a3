/*
 * Makes a synchronous Java WorkManager worker usable from .NET. The constructor builds the Java
 * object from a context and worker parameters. DoWork, OnStopped and the method A call straight
 * into the Java implementations without virtual dispatch. B reads a static int field of the Java
 * class. All JNI lookups go through the static _members table, so the managed side holds no state
 * of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Notify.Beacon {
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/beacon/BeaconScanWorker", DoNotGenerateAcw=true)]
	public sealed partial class BeaconScanWorker : global::AndroidX.Work.Worker {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.sdk.notify.beacon']/class[@name='BeaconScanWorker']/field[@name='b']"
		[global::Android.Runtime.RegisterAttribute ("b")]
		public unsafe static int B {
			// Read through JNI on every access. No managed copy is kept, so each read returns the
			// Java field's value at the time of the call.
			get {
				const string __id = "b.I";
				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
		}

		/// <summary>
		/// JNI handle of the Java worker class, resolved through _members.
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
		/// Wraps a Java object that already exists instead of creating one; transfer decides who
		/// releases the reference.
		/// </summary>
		internal BeaconScanWorker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", "")]
		public unsafe BeaconScanWorker (global::Android.Content.Context? p0, global::AndroidX.Work.WorkerParameters? p1) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java object is already attached, because the base call started
			// with a zero handle.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null arguments are sent as zero handles, which Java sees as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", ((object) this).GetType (), __args);
				// The handle is set before the Java constructor runs in FinishCreateInstance, so
				// the object is already bound to this wrapper while it is constructed.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", this, __args);
			} finally {
				// Holds both argument wrappers alive until the JNI calls finish.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("a", "()V", "")]
		public unsafe void A ()
		{
			try {
				// The method takes no arguments, so null is passed instead of an argument array.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("a.()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("doWork", "()Landroidx/work/ListenableWorker$Result;", "")]
		public sealed override unsafe global::AndroidX.Work.ListenableWorker.Result? DoWork ()
		{
			try {
				// Invoked without virtual dispatch, so the Java class's own doWork runs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("doWork.()Landroidx/work/ListenableWorker$Result;", this, null);
				// Wraps the returned ListenableWorker.Result and takes over its local reference; a
				// Java null gives null.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Work.ListenableWorker.Result> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("onStopped", "()V", "")]
		public sealed override unsafe void OnStopped ()
		{
			try {
				// Passes the stop call from WorkManager through to the Java implementation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onStopped.()V", this, null);
			} finally {
			}
		}

		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/beacon/BeaconScanWorker", typeof (BeaconScanWorker));
	}
}
