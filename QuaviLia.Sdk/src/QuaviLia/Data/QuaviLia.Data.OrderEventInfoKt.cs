/*
 * Wraps a Java class that exposes no callable members here, so the managed side holds only what
 * the Android runtime needs to find that Java class and wrap existing instances of it.
 */
using System;

namespace QuaviLia.Data;

[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/order/OrderEventInfoKt", DoNotGenerateAcw = true)]
public sealed class OrderEventInfoKt : global::Java.Lang.Object
{
	/// <summary>
	/// Binds this type to its JNI class name; class_ref and the base class resolve the Java class
	/// through this lookup object.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderEventInfoKt", typeof(OrderEventInfoKt));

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
	/// Internal, so only the runtime and this assembly can call it, to wrap an existing Java
	/// object; transfer decides what happens to the passed handle.
	/// </summary>
	internal OrderEventInfoKt(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}
}
