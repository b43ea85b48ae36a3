/*
 * Wraps a Java class and its nested WhenMappings class, neither of which exposes callable members
 * here. Both carry only what lets the Android runtime find their Java class and wrap existing
 * instances. The nested type is registered under a name with a dollar sign, which is how JNI names
 * a nested class.
 */
using System;

namespace QuaviLia.Data;

[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/order/OrderEventTypeKt", DoNotGenerateAcw = true)]
public sealed class OrderEventTypeKt : global::Java.Lang.Object
{
	/// <summary>
	/// Has no public constructor or members, so managed code can receive instances only from the
	/// runtime and can never create them.
	/// </summary>
	[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/order/OrderEventTypeKt$WhenMappings", DoNotGenerateAcw = true)]
	public sealed class WhenMappings : global::Java.Lang.Object
	{
		/// <summary>
		/// JNI names a nested class with "$", so the dotted form used in C# would not match here.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderEventTypeKt$WhenMappings", typeof(OrderEventTypeKt.WhenMappings));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		internal WhenMappings(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// Separate from the nested class's lookup object; each type resolves its own Java class.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderEventTypeKt", typeof(OrderEventTypeKt));

	internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

	/// <summary>
	/// Called with an existing Java handle; transfer says whether this wrapper takes over, copies
	/// or leaves that reference.
	/// </summary>
	internal OrderEventTypeKt(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}
}
