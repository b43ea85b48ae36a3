/*
 * Binds two Java types. LocatorEvent is a singleton: its integer constants are copied into managed
 * constants, and its shared instance is read from Java on every access. PresenceError is an error
 * subclass that either wraps an existing Java object or creates a new one from an error type. Each
 * type answers runtime type queries through its own static peer-members object.
 */
using Android.Runtime;
using QuaviLia.Presence;
using Java.Interop;
using Java.Lang;
using System;

namespace QuaviLia.Presence
{
    /// <summary>
    /// com.belderel.quavilia.sdk.presence.LocatorEvent
    /// </summary>
    [Register("com/belderel/quavilia/sdk/presence/LocatorEvent", DoNotGenerateAcw = true)]

    public sealed class LocatorEvent : Java.Lang.Object
    {
        /// <summary>
        /// Peer metadata for the LocatorEvent Java class, shared by all wrappers of it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/presence/LocatorEvent", typeof(LocatorEvent));

        /// <summary>
        /// Field Value: 1
        /// </summary>
        [Register("CONFIRMED")]
        public const int Confirmed = 1;

        [Register("ERROR")]
        public const int Error = 2;

        [Register("INSTANCE")]
        public static LocatorEvent Instance
        {
            get
            {
                // Each get reads the static INSTANCE field through JNI. The returned local
                // reference is passed with TransferLocalRef, so the wrapper takes ownership of it.
                return GetObject<LocatorEvent>(_members.StaticFields.GetObjectValue("INSTANCE.Lcom/belderel/quavilia/sdk/presence/LocatorEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("PRESENT")]
        public const int Present = 3;

        [Register("RECEIVED")]
        public const int Received = 4;

        internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }


        /// <summary>
        /// Wraps an existing Java object reference; transfer states who owns that reference.
        /// </summary>
        internal LocatorEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/presence/PresenceError", DoNotGenerateAcw=true)]
	public sealed class PresenceError : global::QuaviLia.Data.GenericSdkError {
		/// <summary>
		/// Peer metadata for the PresenceError Java class; the base error type's members are
		/// reached through its own metadata.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/PresenceError", typeof (PresenceError));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java error object without creating a new one.
		/// </summary>
		internal PresenceError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;)V", "")]
		public unsafe  PresenceError (global::QuaviLia.Presence.PresenceErrorType p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a peer handle is already attached when the base constructor returns, creation is
			// skipped so that no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null error type is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance yields the new Java object's reference. SetHandle binds it
				// to this instance and takes ownership, and then FinishCreateInstance completes
				// construction with the same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belderel/quavilia/sdk/presence/PresenceErrorType;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the JNI calls return, so the handle already copied into
				// __args stays valid.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
