/*
 * Gives an existing Java com/elnonix/audience/AudienceOverrides object a managed wrapper, routing
 * all JNI member lookups through one static table shared by every instance.
 */
using System;
using System.Runtime.CompilerServices;
using Java.Interop;
using Android.Runtime;
using System.ComponentModel;
using ElnoNix.Json;
using System.Diagnostics;
namespace Com.Elnonix.Audience
{
	[Register ("com/elnonix/audience/AudienceOverrides", DoNotGenerateAcw=true)]
	internal partial class AudienceOverridesInvoker
		: global::Com.Elnonix.Audience.AudienceOverrides
	{
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared static table rather than a per-instance one.
			get {return _members;}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Built once per type; its Java class name must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members =
		 new XAPeerMembers ("com/elnonix/audience/AudienceOverrides", typeof (AudienceOverridesInvoker));

		/// <summary>
		/// Wraps an existing handle under the given ownership rule; no Java object is created.
		/// </summary>
		public AudienceOverridesInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
