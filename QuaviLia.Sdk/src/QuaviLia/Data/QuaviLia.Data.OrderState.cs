/*
 * Mirrors a Java singleton that holds order state names as string constants, plus the INSTANCE
 * field through which that singleton object is reached. The constants are plain lowercase strings,
 * so a check such as state == OrderState.Cancelled matches "cancelled" but not "CANCELLED", the
 * Java field name given in its Register attribute.
 */
using System;

namespace QuaviLia.Data;

[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/order/OrderState", DoNotGenerateAcw = true)]
public sealed class OrderState : global::Java.Lang.Object
{
	/// <summary>
	/// As C# consts these values are built into every assembly that uses them at build time, so
	/// they do not follow the Java field at run time.
	/// </summary>
	[global::Android.Runtime.Register("CANCELLED")]
	public const string Cancelled = "cancelled";

	[global::Android.Runtime.Register("COMPLETED")]
	public const string Completed = "completed";

	[global::Android.Runtime.Register("CREATED")]
	public const string Created = "created";

	[global::Android.Runtime.Register("DELAYED")]
	public const string Delayed = "delayed";

	[global::Android.Runtime.Register("EXPIRED")]
	public const string Expired = "expired";

	[global::Android.Runtime.Register("GONE")]
	public const string Gone = "gone";

	[global::Android.Runtime.Register("READY")]
	public const string Ready = "ready";

	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderState", typeof(OrderState));

	[global::Android.Runtime.Register("INSTANCE")]
	public static global::QuaviLia.Data.OrderState Instance
	{
		get
		{
			// Reads the Java static INSTANCE field on each access and wraps it; the constants
			// above need no instance.
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderState>(_members.StaticFields.GetObjectValue("INSTANCE.Lcom/belderel/quavilia/sdk/data/order/OrderState;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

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
	/// Internal, so managed code cannot create its own instance; only existing Java objects get
	/// wrapped.
	/// </summary>
	internal OrderState(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}
}
