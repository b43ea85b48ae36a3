/*
 * Exposes a Java enum to managed code. Each static property reads the matching Java constant
 * through JNI, ValueOf looks one up by its Java name, and Values returns all of them as a managed
 * array. Nothing is cached on the managed side, so every property read or call crosses into Java.
 */
using System;

namespace QuaviLia.Data;

[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/order/OrderEventType", DoNotGenerateAcw = true)]
public sealed class OrderEventType : global::Java.Lang.Enum
{
	/// <summary>
	/// Keyed by the JNI class name; StaticFields and StaticMethods below resolve fields and methods
	/// against this class by name-plus-signature strings.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/order/OrderEventType", typeof(OrderEventType));

	/// <summary>
	/// The Register name is the Java constant name, and the string passed to GetObjectValue must
	/// repeat it exactly, followed by the enum's JNI type descriptor.
	/// </summary>
	[global::Android.Runtime.Register("CUSTOMER_RATING")]
	public static global::QuaviLia.Data.OrderEventType CustomerRating
	{
		get
		{
			// TransferLocalRef hands the local reference from the field read over to the returned
			// wrapper, so no JNI local reference is left behind.
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderEventType>(_members.StaticFields.GetObjectValue("CUSTOMER_RATING.Lcom/belderel/quavilia/sdk/data/order/OrderEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register("LOCATION_UPDATE")]
	public static global::QuaviLia.Data.OrderEventType LocationUpdate
	{
		get
		{
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderEventType>(_members.StaticFields.GetObjectValue("LOCATION_UPDATE.Lcom/belderel/quavilia/sdk/data/order/OrderEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register("PERMISSION_UPDATE")]
	public static global::QuaviLia.Data.OrderEventType PermissionUpdate
	{
		get
		{
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderEventType>(_members.StaticFields.GetObjectValue("PERMISSION_UPDATE.Lcom/belderel/quavilia/sdk/data/order/OrderEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register("STATE_CHANGE")]
	public static global::QuaviLia.Data.OrderEventType StateChange
	{
		get
		{
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderEventType>(_members.StaticFields.GetObjectValue("STATE_CHANGE.Lcom/belderel/quavilia/sdk/data/order/OrderEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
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
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

	internal OrderEventType(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}

	/// <summary>
	/// The name must match the Java constant, not the .NET property: ValueOf("STATE_CHANGE") finds
	/// the StateChange value, while ValueOf("StateChange") has no match, so the Java side throws
	/// and the error surfaces as a managed exception.
	/// </summary>
	[global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", "")]
	public unsafe static global::QuaviLia.Data.OrderEventType ValueOf(string p0)
	{
		// A null p0 passes a null Java string, which Java's valueOf rejects with an exception.
		IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
		try
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
			global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", __args);
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.OrderEventType>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		finally
		{
			// Runs in finally so the Java string's local reference is released even when valueOf
			// throws; otherwise local references pile up until the native frame returns.
			global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
		}
	}

	[global::Android.Runtime.Register("values", "()[Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", "")]
	public unsafe static global::QuaviLia.Data.OrderEventType[] Values()
	{
		// The method takes no arguments, so null goes in place of an argument buffer.
		global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/belderel/quavilia/sdk/data/order/OrderEventType;", null);
		// GetArray copies the Java array into a new managed array of wrappers; Java's values()
		// returns a fresh array on each call, so changing the result affects nothing else.
		return (global::QuaviLia.Data.OrderEventType[])global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof(global::QuaviLia.Data.OrderEventType));
	}
}
