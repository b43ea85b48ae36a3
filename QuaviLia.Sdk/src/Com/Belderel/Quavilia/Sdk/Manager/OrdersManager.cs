/*
 * Exposes the Java class com/belderel/quavilia/sdk/manager/OrdersManager to .NET by forwarding
 * each property and method over JNI to the Java method with the same name and signature. Every
 * member looks up its Java method in the shared static _members table by a name-plus-signature
 * key, then calls it non-virtually on this instance's Java peer. Strings are turned into Java
 * local references before each call and deleted in a finally block. Managed arguments go across as
 * raw handles and are kept alive until the call returns. Methods that take a Kotlin Function2
 * callback return void, so the call itself returns no result.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Manager {
	/// <summary>
	/// Binds this managed type to the named Java class; DoNotGenerateAcw=true tells the Android
	/// build not to produce a Java-side wrapper class, because the existing Java class is the peer.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/manager/OrdersManager", DoNotGenerateAcw=true)]
	public sealed class OrdersManager : global::Java.Lang.Object {
		/// <summary>
		/// Per-class cache of the JNI class and method IDs, keyed by the __id strings below and
		/// shared by every instance; each member resolves its Java method through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/manager/OrdersManager", typeof (OrdersManager));
		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cached peer type as ThresholdClass;
		/// 'new' hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this class's member table, so any base-class
		/// lookups resolve against OrdersManager rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the runtime compares against when choosing how to dispatch calls; because
		/// the class is sealed, an instance's managed type always matches ThresholdType.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same _members table so the two
		/// always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only constructor, and internal, so code outside this assembly cannot build an instance
		/// directly; it wraps an existing Java reference, and transfer states whether the wrapper
		/// takes over, copies or leaves that reference.
		/// </summary>
		internal OrdersManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each read crosses JNI again and wraps the returned java.util.List, so callers reading it
		/// in a loop should keep the result in a local variable.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::QuaviLia.Data.Order> All {
			[global::Android.Runtime.Register ("getAll", "()Ljava/util/List;", "")]
			get {
				// Lookup key: Java method name, a dot, then the JNI signature;
				// "()Ljava/util/List;" means no arguments and a List result. If this text does not
				// match the Java method exactly, the lookup fails when the property is first read.
				const string __id = "getAll.()Ljava/util/List;";
				try {
					// Null argument array because getAll takes no parameters; the nonvirtual call
					// binds to OrdersManager's own getAll.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the wrapper ownership of the local reference Java
					// returned, so nothing else here has to delete it.
					return global::Android.Runtime.JavaList<global::QuaviLia.Data.Order>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns an untyped LiveData: the JNI signature carries no element type, so observers
		/// must cast the values they receive themselves.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData AllLiveData {
			[global::Android.Runtime.Register ("getAllLiveData", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getAllLiveData.()Landroidx/lifecycle/LiveData;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned object as LiveData and takes over its local reference,
					// the same ownership rule as the list getters.
					return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same JNI path as All, but the list is read as strings.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string> CustomerStates {
			[global::Android.Runtime.Register ("getCustomerStates", "()Ljava/util/List;", "")]
			get {
				const string __id = "getCustomerStates.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps the result of getOpen in the same way as All; each read makes a new JNI call.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::QuaviLia.Data.Order> Open {
			[global::Android.Runtime.Register ("getOpen", "()Ljava/util/List;", "")]
			get {
				const string __id = "getOpen.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::QuaviLia.Data.Order>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// LiveData counterpart of Open, returned untyped like AllLiveData.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData OpenLiveData {
			[global::Android.Runtime.Register ("getOpenLiveData", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getOpenLiveData.()Landroidx/lifecycle/LiveData;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string-list path as CustomerStates, calling getStates instead.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string> States {
			[global::Android.Runtime.Register ("getStates", "()Ljava/util/List;", "")]
			get {
				const string __id = "getStates.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='addOpenOrdersChangeListener' and count(parameter)=1 and parameter[1][@type='androidx.lifecycle.Observer']]"
		[global::Android.Runtime.Register ("addOpenOrdersChangeListener", "(Landroidx/lifecycle/Observer;)V", "")]
		public unsafe void AddOpenOrdersChangeListener (global::AndroidX.Lifecycle.IObserver observer)
		{
			// The signature takes one androidx Observer and returns void, so nothing comes back
			// from registering.
			const string __id = "addOpenOrdersChangeListener.(Landroidx/lifecycle/Observer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object means the IObserver passed in must be a Java-backed
				// object, or the cast throws InvalidCastException; a null observer is sent as a
				// null reference.
				__args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle went to Java, so this keeps the managed observer from being
				// collected, and its peer released, before the JNI call has finished.
				global::System.GC.KeepAlive (observer);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='claim' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.belderel.quavilia.sdk.data.customer.CustomerInfo'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("claim", "(Ljava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Claim (string redemptionCode, global::QuaviLia.Data.CustomerInfo customerInfo, string pickupType, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Four arguments in this order: String, CustomerInfo, String, Function2; __args below
			// must follow the same order.
			const string __id = "claim.(Ljava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			// Both strings become JNI local references before the try block, so each one exists
			// when the finally block deletes it.
			IntPtr native_redemptionCode = JNIEnv.NewString (redemptionCode);
			IntPtr native_pickupType = JNIEnv.NewString (pickupType);
			try {
				// stackalloc puts the argument array on the stack for this call only; it holds
				// handles and values, not references that need freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_redemptionCode);
				__args [1] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : customerInfo.Handle);
				__args [2] = new JniArgumentValue (native_pickupType);
				// As with the observer, the callback must be a Java-backed object for this cast to
				// succeed.
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Local references are freed here rather than when the thread returns to Java, so
				// repeated calls on a long-lived thread do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_redemptionCode);
				JNIEnv.DeleteLocalRef (native_pickupType);
				// customerInfo and callback are managed wrappers whose handles were passed, so
				// they are kept alive; the strings need no KeepAlive because Java received its own
				// copies.
				global::System.GC.KeepAlive (customerInfo);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='create' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.belderel.quavilia.sdk.data.customer.CustomerInfo'] and parameter[4][@type='com.belderel.quavilia.sdk.data.room.domain.PickupWindow'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("create", "(ILjava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Lcom/belderel/quavilia/sdk/data/room/domain/PickupWindow;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Create (int siteID, string partnerIdentifier, global::QuaviLia.Data.CustomerInfo customerInfo, global::QuaviLia.Data.PickupWindow pickupWindow, string state, string pickupType, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// This overload's signature starts with I (an int site ID). C# picks it for Create(12,
			// ...), while Create("12", ...) selects the string overload, which calls a different
			// Java method.
			const string __id = "create.(ILjava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Lcom/belderel/quavilia/sdk/data/room/domain/PickupWindow;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			// Three strings are converted up front and all three are deleted in the finally block.
			IntPtr native_partnerIdentifier = JNIEnv.NewString (partnerIdentifier);
			IntPtr native_state = JNIEnv.NewString (state);
			IntPtr native_pickupType = JNIEnv.NewString (pickupType);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				// The int goes across by value and needs no conversion or cleanup.
				__args [0] = new JniArgumentValue (siteID);
				__args [1] = new JniArgumentValue (native_partnerIdentifier);
				// A null customerInfo or pickupWindow is sent as a null handle; no check is made
				// here.
				__args [2] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : customerInfo.Handle);
				__args [3] = new JniArgumentValue ((pickupWindow == null) ? IntPtr.Zero : pickupWindow.Handle);
				__args [4] = new JniArgumentValue (native_state);
				__args [5] = new JniArgumentValue (native_pickupType);
				__args [6] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// One DeleteLocalRef for each NewString above; adding a string parameter means
				// adding both calls.
				JNIEnv.DeleteLocalRef (native_partnerIdentifier);
				JNIEnv.DeleteLocalRef (native_state);
				JNIEnv.DeleteLocalRef (native_pickupType);
				global::System.GC.KeepAlive (customerInfo);
				global::System.GC.KeepAlive (pickupWindow);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='create' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.belderel.quavilia.sdk.data.customer.CustomerInfo'] and parameter[4][@type='com.belderel.quavilia.sdk.data.room.domain.PickupWindow'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("create", "(Ljava/lang/String;Ljava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Lcom/belderel/quavilia/sdk/data/room/domain/PickupWindow;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Create (string sitePartnerIdentifier, string orderPartnerIdentifier, global::QuaviLia.Data.CustomerInfo customerInfo, global::QuaviLia.Data.PickupWindow pickupWindow, string state, string pickupType, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// String-keyed twin of the previous Create, with the site and the order both
			// identified by strings; the argument list has the same length and order otherwise.
			const string __id = "create.(Ljava/lang/String;Ljava/lang/String;Lcom/belderel/quavilia/sdk/data/customer/CustomerInfo;Lcom/belderel/quavilia/sdk/data/room/domain/PickupWindow;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			IntPtr native_sitePartnerIdentifier = JNIEnv.NewString (sitePartnerIdentifier);
			IntPtr native_orderPartnerIdentifier = JNIEnv.NewString (orderPartnerIdentifier);
			IntPtr native_state = JNIEnv.NewString (state);
			IntPtr native_pickupType = JNIEnv.NewString (pickupType);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_sitePartnerIdentifier);
				__args [1] = new JniArgumentValue (native_orderPartnerIdentifier);
				__args [2] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : customerInfo.Handle);
				__args [3] = new JniArgumentValue ((pickupWindow == null) ? IntPtr.Zero : pickupWindow.Handle);
				__args [4] = new JniArgumentValue (native_state);
				__args [5] = new JniArgumentValue (native_pickupType);
				__args [6] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Four local references are freed, matching the four NewString calls before the
				// try block.
				JNIEnv.DeleteLocalRef (native_sitePartnerIdentifier);
				JNIEnv.DeleteLocalRef (native_orderPartnerIdentifier);
				JNIEnv.DeleteLocalRef (native_state);
				JNIEnv.DeleteLocalRef (native_pickupType);
				global::System.GC.KeepAlive (customerInfo);
				global::System.GC.KeepAlive (pickupWindow);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='event' and count(parameter)=2 and parameter[1][@type='com.belderel.quavilia.sdk.data.order.OrderEventInfo'] and parameter[2][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("event", "(Lcom/belderel/quavilia/sdk/data/order/OrderEventInfo;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Event (global::QuaviLia.Data.OrderEventInfo orderEventInfo, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Takes an OrderEventInfo object and a callback; no strings are involved, so only the
			// managed wrappers need keeping alive.
			const string __id = "event.(Lcom/belderel/quavilia/sdk/data/order/OrderEventInfo;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Object arguments are passed by handle, with null mapped to a zero handle.
				__args [0] = new JniArgumentValue ((orderEventInfo == null) ? IntPtr.Zero : orderEventInfo.Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (orderEventInfo);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='fetch' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("fetch", "(Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Fetch (string redemptionCode, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Fetches by redemption code; this overload is chosen whenever a string comes before
			// the callback.
			const string __id = "fetch.(Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			IntPtr native_redemptionCode = JNIEnv.NewString (redemptionCode);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_redemptionCode);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// The code string is freed after the call; the callback is kept alive because Java
				// may hold it past this call's return.
				JNIEnv.DeleteLocalRef (native_redemptionCode);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='fetch' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("fetch", "(Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Fetch (global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// The overload with no arguments besides the callback, matching a separate Java fetch
			// whose signature has only the Function2.
			const string __id = "fetch.(Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='getBeaconRegionsForOrder' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getBeaconRegionsForOrder", "(I)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetBeaconRegionsForOrder (int orderId)
		{
			// Returns LiveData rather than a value; OrderHasBeaconRegions below gives a
			// synchronous bool for the same order ID.
			const string __id = "getBeaconRegionsForOrder.(I)Landroidx/lifecycle/LiveData;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (orderId);
				// The result is wrapped inside the try block, so the local reference is owned by
				// the wrapper before the method returns.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='getOrder' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getOrder", "(I)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetOrder (int id)
		{
			// The int overload of GetOrder; GetOrder(5) resolves here and GetOrder("5") resolves
			// to the string overload, which calls a separate Java method.
			const string __id = "getOrder.(I)Landroidx/lifecycle/LiveData;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (id);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='getOrder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getOrder", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetOrder (string redemptionCode)
		{
			// Redemption-code overload; the string's local reference must live until Java has used
			// it, which is why it is deleted only in finally.
			const string __id = "getOrder.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			IntPtr native_redemptionCode = JNIEnv.NewString (redemptionCode);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_redemptionCode);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The wrapper is created before the finally block runs, so deleting the input
				// string cannot affect the returned LiveData.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_redemptionCode);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='orderHasBeaconRegions' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("orderHasBeaconRegions", "(I)Z", "")]
		public unsafe bool OrderHasBeaconRegions (int orderId)
		{
			// "(I)Z" means one int in and a Java boolean out.
			const string __id = "orderHasBeaconRegions.(I)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (orderId);
				// Primitive result: it comes back as a bool with no reference to wrap or release.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='rateOrder' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("rateOrder", "(IILjava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void RateOrder (int orderId, int rating, string comments, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Two ints followed by the comment string and the callback; the order in __args must
			// match "(IILjava/lang/String;...)".
			const string __id = "rateOrder.(IILjava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			IntPtr native_comments = JNIEnv.NewString (comments);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (orderId);
				// rating is passed through unchanged; no range check is made here, so any int
				// reaches Java.
				__args [1] = new JniArgumentValue (rating);
				__args [2] = new JniArgumentValue (native_comments);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_comments);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='removeOpenOrdersChangeListener' and count(parameter)=1 and parameter[1][@type='androidx.lifecycle.Observer']]"
		[global::Android.Runtime.Register ("removeOpenOrdersChangeListener", "(Landroidx/lifecycle/Observer;)V", "")]
		public unsafe void RemoveOpenOrdersChangeListener (global::AndroidX.Lifecycle.IObserver observer)
		{
			// Mirror of AddOpenOrdersChangeListener; passing the same managed observer instance
			// gives Java the same peer handle that was registered.
			const string __id = "removeOpenOrdersChangeListener.(Landroidx/lifecycle/Observer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Has the same cast rule as the add method: a non-Java-backed observer throws
				// before any JNI call.
				__args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (observer);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='updateCustomerState' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("updateCustomerState", "(ILjava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void UpdateCustomerState (int orderId, string customerState, string spotIdentifier, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Four-argument form with a spot identifier; the three-argument overload below omits
			// it and calls a different Java method.
			const string __id = "updateCustomerState.(ILjava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			// Both strings are converted before the try block and both are freed in the finally
			// block.
			IntPtr native_customerState = JNIEnv.NewString (customerState);
			IntPtr native_spotIdentifier = JNIEnv.NewString (spotIdentifier);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (orderId);
				__args [1] = new JniArgumentValue (native_customerState);
				__args [2] = new JniArgumentValue (native_spotIdentifier);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_customerState);
				JNIEnv.DeleteLocalRef (native_spotIdentifier);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='updateCustomerState' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("updateCustomerState", "(ILjava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void UpdateCustomerState (int orderId, string customerState, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Three-argument form: order ID, customer state and callback, with no spot identifier.
			const string __id = "updateCustomerState.(ILjava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			IntPtr native_customerState = JNIEnv.NewString (customerState);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (orderId);
				__args [1] = new JniArgumentValue (native_customerState);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_customerState);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='OrdersManager']/method[@name='updateState' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("updateState", "(ILjava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void UpdateState (int orderId, string state, global::Kotlin.Jvm.Functions.IFunction2 callback)
		{
			// Same shape as the three-argument UpdateCustomerState, but it calls Java's
			// updateState.
			const string __id = "updateState.(ILjava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			IntPtr native_state = JNIEnv.NewString (state);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (orderId);
				__args [1] = new JniArgumentValue (native_state);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the state string's local reference whether the call succeeds or throws.
				JNIEnv.DeleteLocalRef (native_state);
				global::System.GC.KeepAlive (callback);
			}
		}
	}
}
