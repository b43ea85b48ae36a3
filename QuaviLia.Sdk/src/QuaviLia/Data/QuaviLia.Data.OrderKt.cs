/*
 * Wraps static Java helpers over order objects: one maps an API-model order to customer info, and
 * two overloads named Open take either one order or a list of them. Each call packs its argument
 * into a one-slot stack buffer, invokes the Java static method by name and JNI signature, and
 * converts the result back. It also keeps the managed argument alive until the call returns.
 */
using System;

namespace QuaviLia.Data;

[global::Android.Runtime.Register("com/belderel/quavilia/sdk/data/room/domain/OrderKt", DoNotGenerateAcw = true)]
public sealed class OrderKt : global::Java.Lang.Object
{
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/belderel/quavilia/sdk/data/room/domain/OrderKt", typeof(OrderKt));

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

	internal OrderKt(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}

	/// <summary>
	/// Takes the API-model Order, not the QuaviLia.Data.Order that Open takes. Both types are named
	/// Order, so check the namespace before changing the argument.
	/// </summary>
	[global::Android.Runtime.Register("getCustomerInfo", "(Lcom/belderel/quavilia/api/model/Order;)Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;", "")]
	public unsafe static global::QuaviLia.Data.CustomerInfo GetCustomerInfo(global::Com.Belderel.Quavilia.Api.Model.Order p0)
	{
		try
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			// A null p0 is passed as a null Java reference; the cast to object makes the check a
			// plain reference comparison.
			__args[0] = new global::Java.Interop.JniArgumentValue(((object)p0 != null) ? ((global::Java.Lang.Object)p0).Handle : IntPtr.Zero);
			global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("getCustomerInfo.(Lcom/belderel/quavilia/api/model/Order;)Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;", __args);
			// A null Java result yields a null CustomerInfo; otherwise the wrapper takes over the
			// returned local reference.
			return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.CustomerInfo>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		finally
		{
			// Keeps p0 reachable until the JNI call has finished, so finalization can't release
			// its handle while Java is still using it.
			global::System.GC.KeepAlive(p0);
		}
	}

	/// <summary>
	/// Both Java overloads are named open, and only the JNI signature picks this one, which takes
	/// one order and returns a Java boolean.
	/// </summary>
	[global::Android.Runtime.Register("open", "(Lcom/belderel/quavilia/sdk/data/room/domain/Order;)Z", "")]
	public unsafe static bool Open(global::QuaviLia.Data.Order p0)
	{
		try
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
			return _members.StaticMethods.InvokeBooleanMethod("open.(Lcom/belderel/quavilia/sdk/data/room/domain/Order;)Z", __args);
		}
		finally
		{
			global::System.GC.KeepAlive(p0);
		}
	}

	[global::Android.Runtime.Register("open", "(Ljava/util/List;)Ljava/util/List;", "")]
	public unsafe static global::System.Collections.Generic.IList<global::QuaviLia.Data.Order> Open(global::System.Collections.Generic.IList<global::QuaviLia.Data.Order> p0)
	{
		// A list that is not already backed by Java is copied into a new Java list, so changes
		// Java makes to that list are not seen in p0.
		IntPtr native_p0 = global::Android.Runtime.JavaList<global::QuaviLia.Data.Order>.ToLocalJniHandle(p0);
		try
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
			global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("open.(Ljava/util/List;)Ljava/util/List;", __args);
			// The result wraps the returned Java list instead of copying it, so reads and writes
			// on it go through JNI to that list.
			return global::Android.Runtime.JavaList<global::QuaviLia.Data.Order>.FromJniHandle(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		finally
		{
			// Releases the local reference made for the argument list even when the Java call
			// throws.
			global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
			global::System.GC.KeepAlive(p0);
		}
	}
}
