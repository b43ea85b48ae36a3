/*
 * Exposes a Java class to C# by forwarding each member over JNI. Static methods and the static
 * ApiResponse getters call static Java methods. The string and list properties call instance
 * methods on a Java object, and Instance reads the static INSTANCE field to get that object. Calls
 * that take arguments pack them into a stack buffer, turning .NET strings and lists into JNI local
 * references and passing other Java objects by handle, then look up the Java member by a
 * name.signature key in the shared _members cache. Local references made for arguments are deleted
 * in finally blocks, and GC.KeepAlive holds passed peers until the Java call returns.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api {
	/// <summary>
	/// Managed peer for the Java class com/belderel/quavilia/api/QuaviLiaApi. DoNotGenerateAcw means no
	/// Java-side wrapper class is produced for this type, so the Java class itself must already be
	/// present in the app. The class is sealed, so it cannot be subclassed to override Java
	/// behavior.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/QuaviLiaApi", DoNotGenerateAcw=true)]
	public sealed class QuaviLiaApi : global::Java.Lang.Object {
		/// <summary>
		/// Caches the JNI class and the method and field IDs for this Java class, looked up on
		/// first use by keys of the form name.signature. Every member below goes through this one
		/// static instance. A key whose signature text does not match the Java declaration exactly
		/// fails when it is looked up at run time, not at build time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/QuaviLiaApi", typeof (QuaviLiaApi));

		/// <summary>
		/// Reads the Java static field INSTANCE, whose type in the lookup key is this class. Each
		/// read does a fresh JNI field access. TransferLocalRef hands the returned local reference
		/// to GetObject, which releases it after finding or creating the managed peer. The instance
		/// properties further down need such an object, for example QuaviLiaApi.Instance.AppId.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Belderel.Quavilia.Api.QuaviLiaApi Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.QuaviLiaApi> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/belderel/quavilia/api/QuaviLiaApi;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with the JNI handle of this class, taken from _members.
		/// Code in this assembly that asks for the class handle therefore gets
		/// com/belderel/quavilia/api/QuaviLiaApi rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member cache, so inherited members resolve
		/// their JNI IDs against this Java class. The attributes only hide it from the debugger and
		/// from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type
		/// these members were bound against. Both come from _members, and because the class is
		/// sealed, a peer's runtime type can never differ from ThresholdType.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object from its handle. transfer says whether the new peer takes
		/// over a local reference, a global one, or neither. It is internal and is the only
		/// constructor, so outside code gets instances by wrapping, as Instance does through
		/// GetObject.
		/// </summary>
		internal QuaviLiaApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Calls the static Java claimOrder with code as a java.lang.String and the request as its
		/// Java object, and returns the Java ApiResponse as a managed peer. GetObject maps a zero
		/// handle to null, so a null Java result comes back as null.
		/// </summary>
		[global::Android.Runtime.Register ("claimOrder", "(Ljava/lang/String;Lcom/belderel/quavilia/api/model/ClaimOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse ClaimOrder (string code, global::Com.Belderel.Quavilia.Api.Model.ClaimOrderRequestData? claimOrderRequestData)
		{
			// NewString runs before the try, so the finally only runs once there is a local
			// reference to delete. Deleting it matters because JNI gives each native frame a
			// limited number of local references.
			var native_code = global::Android.Runtime.JNIEnv.NewString (code);
			try {
				// The argument buffer lives on the stack and is valid only during this method,
				// which is enough because the Java method runs synchronously. Slot order must
				// match the signature: the string first, the request second.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_code);
				// A null request becomes IntPtr.Zero, which Java sees as null. Otherwise the
				// peer's existing handle is passed without making a new reference.
				__args [1] = new JniArgumentValue ((object?) claimOrderRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) claimOrderRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("claimOrder.(Ljava/lang/String;Lcom/belderel/quavilia/api/model/ClaimOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				// TransferLocalRef gives GetObject ownership of the returned local reference, so
				// it is released there and must not also be deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_code);
				// KeepAlive keeps the request peer reachable until the Java call has returned.
				// Without it, the collector could finalize the peer and release its handle while
				// only the raw handle in __args still pointed at it.
				global::System.GC.KeepAlive (claimOrderRequestData);
			}
		}

		/// <summary>
		/// Same shape as ClaimOrder with a single object argument. No string is created, so the
		/// try/finally exists only so that KeepAlive runs even when the Java method throws and the
		/// exception comes out of InvokeObjectMethod.
		/// </summary>
		[global::Android.Runtime.Register ("createCustomer", "(Lcom/belderel/quavilia/api/model/CustomerData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse CreateCustomer (global::Com.Belderel.Quavilia.Api.Model.CustomerData? customerData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) customerData == null ? IntPtr.Zero : ((global::Java.Lang.Object) customerData).Handle);
				// The key joins the Java name and JNI signature with a dot. _members looks the
				// method ID up once per key and reuses it on later calls.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createCustomer.(Lcom/belderel/quavilia/api/model/CustomerData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (customerData);
			}
		}

		[global::Android.Runtime.Register ("createOrder", "(Lcom/belderel/quavilia/api/model/CreateOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse CreateOrder (global::Com.Belderel.Quavilia.Api.Model.CreateOrderRequestData? createOrderRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) createOrderRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) createOrderRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createOrder.(Lcom/belderel/quavilia/api/model/CreateOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (createOrderRequestData);
			}
		}

		/// <summary>
		/// The Java method called is fixed by the key string on the invoke line, event.(…), not by
		/// the C# name, so renaming Event leaves the call unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("event", "(Lcom/belderel/quavilia/api/model/OrderEventRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse Event (global::Com.Belderel.Quavilia.Api.Model.OrderEventRequestData? orderEventRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) orderEventRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) orderEventRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("event.(Lcom/belderel/quavilia/api/model/OrderEventRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (orderEventRequestData);
			}
		}

		/// <summary>
		/// Takes only a string, so the only cleanup is deleting its local reference. No KeepAlive
		/// is needed because no managed peer is passed.
		/// </summary>
		[global::Android.Runtime.Register ("findOrder", "(Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse FindOrder (string code)
		{
			var native_code = global::Android.Runtime.JNIEnv.NewString (code);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_code);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findOrder.(Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_code);
			}
		}

		/// <summary>
		/// Every argument is a primitive copied into the buffer by value, so no references are
		/// created and no try/finally is needed. The signature (DDF) fixes the types: latitude and
		/// longitude are double and radius is float, so a radius held as the double 1500.0 needs a
		/// cast, (float)1500.0.
		/// </summary>
		[global::Android.Runtime.Register ("getNotifySites", "(DDF)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse GetNotifySites (double latitude, double longitude, float radius)
		{
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (latitude);
			__args [1] = new JniArgumentValue (longitude);
			__args [2] = new JniArgumentValue (radius);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getNotifySites.(DDF)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// One of two GetSites overloads. This one takes six arguments starting with three numbers,
		/// and the other takes five starting with a string, so GetSites(null, null, null, null,
		/// null) binds to the other. p3 and p4 are boxed java.lang.Integer values: null reaches
		/// Java as null, while a number must be wrapped, for example new Java.Lang.Integer(20).
		/// </summary>
		[global::Android.Runtime.Register ("getSites", "(DDFLjava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse GetSites (double latitude, double longitude, float radius, global::Java.Lang.Integer? p3, global::Java.Lang.Integer? p4, string operationalStatus)
		{
			var native_operationalStatus = global::Android.Runtime.JNIEnv.NewString (operationalStatus);
			try {
				var __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (latitude);
				__args [1] = new JniArgumentValue (longitude);
				__args [2] = new JniArgumentValue (radius);
				__args [3] = new JniArgumentValue ((object?) p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				__args [4] = new JniArgumentValue ((object?) p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Slot order follows the Java signature: latitude, longitude, radius, p3, p4, then
				// operationalStatus. Swapping slots would hand Java values of the wrong type.
				__args [5] = new JniArgumentValue (native_operationalStatus);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getSites.(DDFLjava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_operationalStatus);
				// Keeps both Integer peers reachable, so their handles stay valid until the Java
				// method returns.
				global::System.GC.KeepAlive (p3);
				global::System.GC.KeepAlive (p4);
			}
		}

		/// <summary>
		/// Every argument may be null here. The two strings become zero handles instead of Java
		/// strings, and p1, p2 and p4 are passed as their handles or zero. p4 is a boxed
		/// java.lang.Boolean, so it can carry true, false or null.
		/// </summary>
		[global::Android.Runtime.Register ("getSites", "(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Boolean;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse GetSites (string? query, global::Java.Lang.Integer? p1, global::Java.Lang.Integer? p2, string? operationalStatus, global::Java.Lang.Boolean? p4)
		{
			// The null checks choose IntPtr.Zero before NewString is reached, so a null query or
			// operationalStatus is sent to Java as null.
			var native_query = query == null ? IntPtr.Zero : global::Android.Runtime.JNIEnv.NewString (query);
			var native_operationalStatus = operationalStatus == null ? IntPtr.Zero : global::Android.Runtime.JNIEnv.NewString (operationalStatus);
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_query);
				__args [1] = new JniArgumentValue ((object?) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((object?) p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (native_operationalStatus);
				__args [4] = new JniArgumentValue ((object?) p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getSites.(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Boolean;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both strings are passed to DeleteLocalRef on every path, including when they are
				// zero handles from null inputs.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_query);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_operationalStatus);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p4);
			}
		}

		/// <summary>
		/// The only static method that returns nothing, so it uses InvokeVoidMethod and has no
		/// result to wrap. baseUrl becomes a local string reference freed in the finally. logLevel
		/// goes over as a JNI int, and cacheDir as a java.io.File handle or null.
		/// </summary>
		[global::Android.Runtime.Register ("initialize", "(Ljava/lang/String;ILjava/io/File;)V", "")]
		public static unsafe void Initialize (string baseUrl, int logLevel, global::Java.IO.File? cacheDir)
		{
			var native_baseUrl = global::Android.Runtime.JNIEnv.NewString (baseUrl);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_baseUrl);
				__args [1] = new JniArgumentValue (logLevel);
				__args [2] = new JniArgumentValue ((object?) cacheDir == null ? IntPtr.Zero : ((global::Java.Lang.Object) cacheDir).Handle);
				_members.StaticMethods.InvokeVoidMethod ("initialize.(Ljava/lang/String;ILjava/io/File;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_baseUrl);
				global::System.GC.KeepAlive (cacheDir);
			}
		}

		/// <summary>
		/// Same single-object pattern as CreateCustomer: the request goes by handle, the
		/// ApiResponse is wrapped, and KeepAlive in the finally keeps loginRequestData reachable
		/// through the call.
		/// </summary>
		[global::Android.Runtime.Register ("login", "(Lcom/belderel/quavilia/api/model/LoginRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse Login (global::Com.Belderel.Quavilia.Api.Model.LoginRequestData? loginRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) loginRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) loginRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("login.(Lcom/belderel/quavilia/api/model/LoginRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (loginRequestData);
			}
		}

		[global::Android.Runtime.Register ("notifyEvent", "(Lcom/belderel/quavilia/api/model/NotifyEventData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse NotifyEvent (global::Com.Belderel.Quavilia.Api.Model.NotifyEventData? notifyEventData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				// If notifyEvent throws in Java, the exception surfaces in C# from
				// InvokeObjectMethod, and the finally still runs KeepAlive before it propagates.
				__args [0] = new JniArgumentValue ((object?) notifyEventData == null ? IntPtr.Zero : ((global::Java.Lang.Object) notifyEventData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("notifyEvent.(Lcom/belderel/quavilia/api/model/NotifyEventData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (notifyEventData);
			}
		}

		/// <summary>
		/// Sends requestNewPasswordRequestData to the static requestNewPassword. As with the other
		/// object arguments, null is sent as a zero handle rather than rejected here.
		/// </summary>
		[global::Android.Runtime.Register ("requestNewPassword", "(Lcom/belderel/quavilia/api/model/RequestNewPasswordRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse RequestNewPassword (global::Com.Belderel.Quavilia.Api.Model.RequestNewPasswordRequestData? requestNewPasswordRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) requestNewPasswordRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) requestNewPasswordRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("requestNewPassword.(Lcom/belderel/quavilia/api/model/RequestNewPasswordRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (requestNewPasswordRequestData);
			}
		}

		[global::Android.Runtime.Register ("setNewPassword", "(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse SetNewPassword (global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData? setNewPasswordRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) setNewPasswordRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) setNewPasswordRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("setNewPassword.(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (setNewPasswordRequestData);
			}
		}

		/// <summary>
		/// Passes signUpRequestData to signUpCustomer, a separate Java method from createCustomer,
		/// which takes CustomerData instead.
		/// </summary>
		[global::Android.Runtime.Register ("signUpCustomer", "(Lcom/belderel/quavilia/api/model/SignUpRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse SignUpCustomer (global::Com.Belderel.Quavilia.Api.Model.SignUpRequestData? signUpRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) signUpRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) signUpRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("signUpCustomer.(Lcom/belderel/quavilia/api/model/SignUpRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (signUpRequestData);
			}
		}

		/// <summary>
		/// Both strings become local references before the try, pushToken first, and both are
		/// deleted in the finally. No peers are passed, so no KeepAlive is needed.
		/// </summary>
		[global::Android.Runtime.Register ("updateAppInstance", "(Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse UpdateAppInstance (string pushToken, string timeZone)
		{
			var native_pushToken = global::Android.Runtime.JNIEnv.NewString (pushToken);
			var native_timeZone = global::Android.Runtime.JNIEnv.NewString (timeZone);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_pushToken);
				__args [1] = new JniArgumentValue (native_timeZone);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("updateAppInstance.(Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pushToken);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_timeZone);
			}
		}

		[global::Android.Runtime.Register ("updateCustomer", "(Lcom/belderel/quavilia/api/model/UpdateCustomerRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse UpdateCustomer (global::Com.Belderel.Quavilia.Api.Model.UpdateCustomerRequestData? updateCustomerRequestData)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object?) updateCustomerRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) updateCustomerRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("updateCustomer.(Lcom/belderel/quavilia/api/model/UpdateCustomerRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (updateCustomerRequestData);
			}
		}

		/// <summary>
		/// Mirrors ClaimOrder: code as a Java string in slot 0 and the request object in slot 1.
		/// The finally frees the string and keeps the request peer alive until the call ends.
		/// </summary>
		[global::Android.Runtime.Register ("updateOrder", "(Ljava/lang/String;Lcom/belderel/quavilia/api/model/UpdateOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse UpdateOrder (string code, global::Com.Belderel.Quavilia.Api.Model.UpdateOrderRequestData? updateOrderRequestData)
		{
			var native_code = global::Android.Runtime.JNIEnv.NewString (code);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_code);
				__args [1] = new JniArgumentValue ((object?) updateOrderRequestData == null ? IntPtr.Zero : ((global::Java.Lang.Object) updateOrderRequestData).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("updateOrder.(Ljava/lang/String;Lcom/belderel/quavilia/api/model/UpdateOrderRequestData;)Lcom/belderel/quavilia/api/network/common/ApiResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_code);
				global::System.GC.KeepAlive (updateOrderRequestData);
			}
		}

		/// <summary>
		/// A static property over the parameterless Java getAppData. null is passed for the
		/// arguments because the method takes none. Nothing is cached, so reading AppData twice
		/// calls Java twice.
		/// </summary>
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse AppData {
			[global::Android.Runtime.Register ("getAppData", "()Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
			get {
				const string __id = "getAppData.()Lcom/belderel/quavilia/api/network/common/ApiResponse;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Instance property: get and set call getAppId and setAppId on the Java object this peer
		/// wraps. They therefore need an instance such as QuaviLiaApi.Instance, unlike the static
		/// members above.
		/// </summary>
		public unsafe string AppId {
			[global::Android.Runtime.Register ("getAppId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppId.()Ljava/lang/String;";
				try {
					// The call is nonvirtual: it runs the QuaviLiaApi implementation of the method
					// directly and skips any override on the Java object.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString builds a .NET string from the returned java.lang.String and, under
					// TransferLocalRef, deletes the local reference. A Java null gives null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setAppId", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setAppId.(Ljava/lang/String;)V";
				// The local reference only has to last for the call. Once setAppId returns, any
				// reference the Java side keeps is its own, so deleting this one in the finally is
				// enough.
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// No managed copy is held, so each get reflects whatever getAppInstanceId reports at that
		/// moment.
		/// </summary>
		public unsafe string AppInstanceId {
			[global::Android.Runtime.Register ("getAppInstanceId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppInstanceId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setAppInstanceId", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setAppInstanceId.(Ljava/lang/String;)V";
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe string AppTokenKey {
			[global::Android.Runtime.Register ("getAppTokenKey", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppTokenKey.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setAppTokenKey", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setAppTokenKey.(Ljava/lang/String;)V";
				// The string reference is deleted in the finally whether or not setAppTokenKey
				// throws.
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Getter and setter map to separate Java methods, getAppVersion and setAppVersion, each
		/// bound by its own Register attribute on the accessor.
		/// </summary>
		public unsafe string AppVersion {
			[global::Android.Runtime.Register ("getAppVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppVersion.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setAppVersion", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setAppVersion.(Ljava/lang/String;)V";
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Static, so it calls getCustomer on the class and needs no instance, unlike
		/// CustomerApiToken just below, which is read from the object.
		/// </summary>
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse Customer {
			[global::Android.Runtime.Register ("getCustomer", "()Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
			get {
				const string __id = "getCustomer.()Lcom/belderel/quavilia/api/network/common/ApiResponse;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Each get makes one JNI call and returns a new .NET string converted from the Java value.
		/// </summary>
		public unsafe string CustomerApiToken {
			[global::Android.Runtime.Register ("getCustomerApiToken", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCustomerApiToken.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setCustomerApiToken", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setCustomerApiToken.(Ljava/lang/String;)V";
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Another static parameterless getter. No arguments are converted, so there is nothing to
		/// free after the call, and any Java exception from getNotifyCampaigns is rethrown from the
		/// property get.
		/// </summary>
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse NotifyCampaigns {
			[global::Android.Runtime.Register ("getNotifyCampaigns", "()Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
			get {
				const string __id = "getNotifyCampaigns.()Lcom/belderel/quavilia/api/network/common/ApiResponse;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls getOrders on the class each time it is read, and returns the wrapped ApiResponse
		/// from that call.
		/// </summary>
		public static unsafe global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse Orders {
			[global::Android.Runtime.Register ("getOrders", "()Lcom/belderel/quavilia/api/network/common/ApiResponse;", "")]
			get {
				const string __id = "getOrders.()Lcom/belderel/quavilia/api/network/common/ApiResponse;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Network.Common.ApiResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// UpdateAppInstance also takes a pushToken, but as a call argument. This property goes
		/// through getPushToken and setPushToken on the object instead, and neither path calls the
		/// other in this code.
		/// </summary>
		public unsafe string PushToken {
			[global::Android.Runtime.Register ("getPushToken", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPushToken.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setPushToken", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPushToken.(Ljava/lang/String;)V";
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The only list-typed property. The getter wraps the returned java.util.List as a
		/// JavaList&lt;string&gt; through FromJniHandle, which takes over the local reference, and
		/// a Java null yields null.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string?>? SdkPermissions {
			[global::Android.Runtime.Register ("getSdkPermissions", "()Ljava/util/List;", "")]
			get {
				const string __id = "getSdkPermissions.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setSdkPermissions", "(Ljava/util/List;)V", "")]
			set {
				const string __id = "setSdkPermissions.(Ljava/util/List;)V";
				// ToLocalJniHandle turns value into a local java.util.List reference for the call.
				// It is deleted in the finally, and KeepAlive keeps value reachable until
				// setSdkPermissions returns.
				var native_value = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// A string property read and written through getSdkVersion and setSdkVersion on the
		/// wrapped object. Its setter frees the converted string in the finally, as the other
		/// setters do.
		/// </summary>
		public unsafe string SdkVersion {
			[global::Android.Runtime.Register ("getSdkVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSdkVersion.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setSdkVersion", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setSdkVersion.(Ljava/lang/String;)V";
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
