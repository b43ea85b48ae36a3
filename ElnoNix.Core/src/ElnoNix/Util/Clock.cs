/*
 * Wraps a Java clock with two readings, currentTimeMillis and elapsedRealtime, both returned as
 * Java longs. Each reading is a virtual call into Java, and the n_ callbacks route Java's calls
 * back to the managed peer, so a C# subclass can override either reading and Java code holding
 * that object gets the override. DefaultClock reads a static Java field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.util']/class[@name='Clock']"
	[global::Android.Runtime.Register ("com/elnonix/util/Clock", DoNotGenerateAcw=true)]
	public class Clock : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/util/Clock", typeof (Clock));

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

		protected Clock (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Clock () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once if this peer is already bound to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Created on first request, then reused.
		/// </summary>
		static Delegate? cb_currentTimeMillis;

		static Delegate GetCurrentTimeMillisHandler ()
		{
			if (cb_currentTimeMillis is null)
				cb_currentTimeMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_CurrentTimeMillis);
			return cb_currentTimeMillis;
		}

		static long n_CurrentTimeMillis (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java object and returns its reading, so an override's
			// value is what Java sees.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Util.Clock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CurrentTimeMillis ();
		}

		[global::Android.Runtime.Register ("currentTimeMillis", "()J", "GetCurrentTimeMillisHandler")]
		public virtual unsafe long CurrentTimeMillis ()
		{
			const string __id = "currentTimeMillis.()J";

			// From a C# subclass this goes non-virtually to the Java implementation, so a base
			// call from an override does not recurse.
			var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			return __rm;
		}

		[global::Android.Runtime.Register ("DEFAULT_CLOCK")]
		public static global::ElnoNix.Util.Clock? DefaultClock {
			get {
				// The static field is fetched on every access, not cached; the wrapper takes over
				// the local reference, and a null field gives null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Util.Clock> (_members.StaticFields.GetObjectValue ("DEFAULT_CLOCK.Lcom/elnonix/util/Clock;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_elapsedRealtime;

		static Delegate GetElapsedRealtimeHandler ()
		{
			if (cb_elapsedRealtime is null)
				cb_elapsedRealtime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_ElapsedRealtime);
			return cb_elapsedRealtime;
		}

		static long n_ElapsedRealtime (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Util.Clock> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ElapsedRealtime ();
		}

		[global::Android.Runtime.Register ("elapsedRealtime", "()J", "GetElapsedRealtimeHandler")]
		public virtual unsafe long ElapsedRealtime ()
		{
			const string __id = "elapsedRealtime.()J";

			var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			return __rm;
		}
	}
}
