/*
 * Makes a Java WorkManager worker that runs as a Kotlin coroutine usable from .NET as a sealed
 * managed peer. Every member goes through the static _members table, which ties the Java class
 * name to this managed type. The public constructor creates the Java object and binds it to this
 * wrapper. DoWork passes the Kotlin continuation to the Java doWork and wraps whatever object
 * comes back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Notify.Analytics {
	[global::Android.Runtime.RegisterAttribute ("com/belderel/quavilia/sdk/notify/analytics/AnalyticsSyncWorker", DoNotGenerateAcw=true)]
	public sealed partial class AnalyticsSyncWorker : global::AndroidX.Work.CoroutineWorker {
		/// <summary>
		/// Raw JNI handle of the Java class, read from _members, for code that needs the class
		/// itself rather than an instance.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the member table that every JNI lookup on this type uses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These two report the Java class and managed type bound here, which the runtime uses as
		/// the reference point for this binding.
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
		/// The runtime calls this to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		internal AnalyticsSyncWorker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", "")]
		public unsafe AnalyticsSyncWorker (global::Android.Content.Context? p0, global::AndroidX.Work.WorkerParameters? p1) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed a zero handle, so a nonzero handle means a Java object is
			// already attached and a second one must not be created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				// A null context or parameters object becomes a zero handle, which Java receives
				// as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Creation is split in two: the new object is bound to this wrapper by SetHandle
				// before FinishCreateInstance runs the Java constructor with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroidx/work/WorkerParameters;)V", this, __args);
			} finally {
				// Keeps the argument wrappers reachable until the JNI call returns, so their Java
				// references are not released during the call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("doWork", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public sealed override unsafe global::Java.Lang.Object? DoWork (global::Kotlin.Coroutines.IContinuation? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java doWork directly rather than through virtual dispatch. For a
				// Kotlin suspend function, the result is either the finished value or the marker
				// saying the work suspended and will resume through the continuation.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("doWork.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				// TransferLocalRef gives the returned local reference to the wrapper; a Java null
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/notify/analytics/AnalyticsSyncWorker", typeof (AnalyticsSyncWorker));
	}
}
