/*
 * Gives managed code access to the SDK's Java QuaviLiaCore class in two layers. Static properties
 * read and write the Java static fields directly: INSTANCE, applicationContext, and the lowercase
 * manager fields. Instance members call the Java getters, setters and methods by name and
 * signature. Every access looks up its target in the shared _members table with a "name.signature"
 * string. Because the only constructor is internal, code outside this assembly reaches the
 * instance members through Instance. Each call keeps its managed arguments alive and deletes any
 * local references it created in a finally block, so nothing leaks when Java throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace QuaviLia {
	/// <summary>
	/// Managed binding of the SDK's Java class QuaviLiaCore. DoNotGenerateAcw means no Java wrapper
	/// class is generated: every member reaches the existing Java class through JNI.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/QuaviLiaCore", DoNotGenerateAcw=true)]
	public sealed class Core : global::Java.Lang.Object {
		/// <summary>
		/// Each read fetches the Java static field again, with no caching. The local reference from
		/// GetObjectValue is handed to GetObject with TransferLocalRef, so the returned wrapper
		/// takes ownership and the reference is not leaked.
		/// </summary>
		[global::Android.Runtime.Register ("applicationContext")]
		public static global::Android.Content.Context? ApplicationContext {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.StaticFields.GetObjectValue ("applicationContext.Landroid/content/Context;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// ToLocalJniHandle creates a fresh local reference for the value. The Java field holds
			// the object through its own reference, so the local one is deleted in finally even if
			// SetValue throws.
			set {
				var value__jni = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("applicationContext.Landroid/content/Context;", new JniObjectReference (value__jni));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (value__jni);
				}
			}
		}

		/// <summary>
		/// Lowercase config is the Java static field, separate from the instance property Config
		/// below. This setter writes the field directly and does not go through the setConfig
		/// method that Config's setter calls.
		/// </summary>
		[global::Android.Runtime.Register ("config")]
		public static global::Com.Belderel.Quavilia.Sdk.Manager.ConfigManager? config {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.ConfigManager> (_members.StaticFields.GetObjectValue ("config.Lcom/belderel/quavilia/sdk/manager/ConfigManager;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var value__jni = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("config.Lcom/belderel/quavilia/sdk/manager/ConfigManager;", new JniObjectReference (value__jni));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (value__jni);
				}
			}
		}

		/// <summary>
		/// Uses the same read/write pattern as applicationContext. The descriptor after the dot
		/// must match the Java field's declared type exactly, or the field lookup finds nothing.
		/// </summary>
		[global::Android.Runtime.Register ("customer")]
		public static global::Com.Belderel.Quavilia.Sdk.Manager.CustomerManager? customer {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.CustomerManager> (_members.StaticFields.GetObjectValue ("customer.Lcom/belderel/quavilia/sdk/manager/CustomerManager;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var value__jni = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("customer.Lcom/belderel/quavilia/sdk/manager/CustomerManager;", new JniObjectReference (value__jni));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (value__jni);
				}
			}
		}

		/// <summary>
		/// This property is read-only because no setter is bound for INSTANCE. Since Core has only
		/// an internal constructor, callers outside the assembly get an object for the instance
		/// members here; for example, Core.Instance?.Configure(...) uses the five-argument
		/// overload.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::QuaviLia.Core? Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Core> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/belderel/quavilia/sdk/QuaviLiaCore;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The static orders field is accessed directly. The instance property Orders goes through
		/// getOrders and setOrders instead.
		/// </summary>
		[global::Android.Runtime.Register ("orders")]
		public static global::Com.Belderel.Quavilia.Sdk.Manager.OrdersManager? orders {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.OrdersManager> (_members.StaticFields.GetObjectValue ("orders.Lcom/belderel/quavilia/sdk/manager/OrdersManager;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var value__jni = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("orders.Lcom/belderel/quavilia/sdk/manager/OrdersManager;", new JniObjectReference (value__jni));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (value__jni);
				}
			}
		}

		/// <summary>
		/// The static sites field follows the same pattern. Writing through this setter and through
		/// the Sites property's setter are two different JNI paths: a field write versus a method
		/// call.
		/// </summary>
		[global::Android.Runtime.Register ("sites")]
		public static global::Com.Belderel.Quavilia.Sdk.Manager.SitesManager? sites {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.SitesManager> (_members.StaticFields.GetObjectValue ("sites.Lcom/belderel/quavilia/sdk/manager/SitesManager;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var value__jni = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("sites.Lcom/belderel/quavilia/sdk/manager/SitesManager;", new JniObjectReference (value__jni));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (value__jni);
				}
			}
		}

		/// <summary>
		/// Returns the JNI handle of the QuaviLiaCore Java class as resolved by _members, the same
		/// value ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for. Because Core is sealed, they always name
		/// QuaviLiaCore and Core.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditional code generation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This table is the single source of class and member lookups for every property and
		/// method in the class. Its class name must equal the one in the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/QuaviLiaCore", typeof (Core));
		/// <summary>
		/// The runtime calls this activation constructor when it wraps an existing Java
		/// QuaviLiaCore reference, such as the one read from INSTANCE. The transfer value decides
		/// whether the wrapper owns that reference.
		/// </summary>
		internal Core (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Returns a Java UUID wrapper, not a System.Guid, and has no setter. Like every instance
		/// member here, it calls non-virtually, so QuaviLiaCore's own getAppInstanceID runs on this
		/// object.
		/// </summary>
		public unsafe global::Java.Util.UUID? AppInstanceID {
			[global::Android.Runtime.Register ("getAppInstanceID", "()Ljava/util/UUID;", "")]
			get {
				const string __id = "getAppInstanceID.()Ljava/util/UUID;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Config goes through the Java getConfig and setConfig methods, unlike the static config
		/// field, which is read and written directly.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Manager.ConfigManager? Config {
			[global::Android.Runtime.Register ("getConfig", "()Lcom/belderel/quavilia/sdk/manager/ConfigManager;", "")]
			get {
				const string __id = "getConfig.()Lcom/belderel/quavilia/sdk/manager/ConfigManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.ConfigManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setConfig", "(Lcom/belderel/quavilia/sdk/manager/ConfigManager;)V", "")]
			set {
				const string __id = "setConfig.(Lcom/belderel/quavilia/sdk/manager/ConfigManager;)V";
				try {
					// The argument goes into a one-slot stack buffer. A null value is sent as
					// IntPtr.Zero, which Java receives as null.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// KeepAlive keeps the managed wrapper reachable until the Java call returns,
					// so a collection cannot release the handle stored in __args while Java is
					// using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Customer pairs getCustomer with setCustomer. Its setter follows the same one-slot
		/// argument and KeepAlive pattern as Config.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Manager.CustomerManager? Customer {
			[global::Android.Runtime.Register ("getCustomer", "()Lcom/belderel/quavilia/sdk/manager/CustomerManager;", "")]
			get {
				const string __id = "getCustomer.()Lcom/belderel/quavilia/sdk/manager/CustomerManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.CustomerManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setCustomer", "(Lcom/belderel/quavilia/sdk/manager/CustomerManager;)V", "")]
			set {
				const string __id = "setCustomer.(Lcom/belderel/quavilia/sdk/manager/CustomerManager;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Gets and sets through getLastLocationPermissionState and setLastLocationPermissionState.
		/// The CurrentLocationPermissionState() method further down is a separate Java method with
		/// no setter.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState? LastLocationPermissionState {
			[global::Android.Runtime.Register ("getLastLocationPermissionState", "()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;", "")]
			get {
				const string __id = "getLastLocationPermissionState.()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setLastLocationPermissionState", "(Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;)V", "")]
			set {
				const string __id = "setLastLocationPermissionState.(Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// The property shares its name with its type. That is why the type is always written with
		/// its full global:: name inside this class, so the two do not clash.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager? LocationRequestManager {
			[global::Android.Runtime.Register ("getLocationRequestManager", "()Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager;", "")]
			get {
				const string __id = "getLocationRequestManager.()Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setLocationRequestManager", "(Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager;)V", "")]
			set {
				const string __id = "setLocationRequestManager.(Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The explicit cast to Java.Lang.Object runs only for a non-null value. A
					// manager object that is not a Java.Lang.Object would throw
					// InvalidCastException here.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Orders calls getOrders and setOrders, while the lowercase static orders field above
		/// bypasses both.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Manager.OrdersManager? Orders {
			[global::Android.Runtime.Register ("getOrders", "()Lcom/belderel/quavilia/sdk/manager/OrdersManager;", "")]
			get {
				const string __id = "getOrders.()Lcom/belderel/quavilia/sdk/manager/OrdersManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.OrdersManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setOrders", "(Lcom/belderel/quavilia/sdk/manager/OrdersManager;)V", "")]
			set {
				const string __id = "setOrders.(Lcom/belderel/quavilia/sdk/manager/OrdersManager;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Sites follows the same get/set pattern as Orders, with the Java getSites and setSites
		/// methods.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Sdk.Manager.SitesManager? Sites {
			[global::Android.Runtime.Register ("getSites", "()Lcom/belderel/quavilia/sdk/manager/SitesManager;", "")]
			get {
				const string __id = "getSites.()Lcom/belderel/quavilia/sdk/manager/SitesManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.SitesManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setSites", "(Lcom/belderel/quavilia/sdk/manager/SitesManager;)V", "")]
			set {
				const string __id = "setSites.(Lcom/belderel/quavilia/sdk/manager/SitesManager;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// p0 must be an implementation derived from Java.Lang.Object. Otherwise the cast used to
		/// get its handle throws InvalidCastException before Java is called. A null p0 is sent as a
		/// Java null.
		/// </summary>
		[global::Android.Runtime.Register ("addActivityStartedObserver", "(Landroidx/lifecycle/Observer;)V", "")]
		public unsafe void AddActivityStartedObserver (global::AndroidX.Lifecycle.IObserver? p0) {
			const string __id = "addActivityStartedObserver.(Landroidx/lifecycle/Observer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This is the stopped counterpart of AddActivityStartedObserver, with the same cast rule
		/// and the same KeepAlive on the observer for the duration of the call.
		/// </summary>
		[global::Android.Runtime.Register ("addActivityStoppedObserver", "(Landroidx/lifecycle/Observer;)V", "")]
		public unsafe void AddActivityStoppedObserver (global::AndroidX.Lifecycle.IObserver? p0) {
			const string __id = "addActivityStoppedObserver.(Landroidx/lifecycle/Observer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This static overload calls the static Java configure through StaticMethods, so no Core
		/// instance is needed. The JNI signature, not the shared name, selects which Java configure
		/// runs.
		/// </summary>
		[global::Android.Runtime.Register ("configure", "(Landroid/app/Application;Ljava/lang/String;)V", "")]
		public static unsafe void Configure (global::Android.App.Application? p0, string? p1) {
			// The managed string is copied into a new Java string local reference before the call.
			// The finally block deletes it whether the call returns or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			const string __id = "configure.(Landroid/app/Application;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Unlike the two-argument overloads, this one is an instance method and is called on an
		/// object such as Instance. The two ints travel as JNI int values (II in the signature)
		/// with no conversion.
		/// </summary>
		[global::Android.Runtime.Register ("configure", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;II)V", "")]
		public unsafe void Configure (global::Android.App.Application? p0, string? p1, string? p2, int p3, int p4) {
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			const string __id = "configure.(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;II)V";
			try {
				// The slot order must follow the signature order: Application, String, String,
				// int, int. Swapping p3 and p4 would still compile but would pass the values to
				// the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both string references are deleted even if the Java call throws. Only p0 needs
				// KeepAlive because it is the only managed wrapper passed.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This obsolete overload takes any Context. A caller passing an Application still binds to
		/// the (Application, string) overload at compile time, because Application derives from
		/// Context and is the more specific match.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("configure", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Configure (global::Android.Content.Context? p0, string? p1) {
			IntPtr native_p1 = JNIEnv.NewString (p1);
			const string __id = "configure.(Landroid/content/Context;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Calls Java on every invocation and maps the returned reference to a wrapper. Nothing is
		/// cached on the managed side.
		/// </summary>
		[global::Android.Runtime.Register ("currentLocationPermissionState", "()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;", "")]
		public unsafe global::Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState? CurrentLocationPermissionState () {
			const string __id = "currentLocationPermissionState.()Lcom/belderel/quavilia/sdk/data/location/LocationPermissionState;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Data.Location.LocationPermissionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This obsolete notification takes no arguments. The observer-based
		/// AddActivityStartedObserver and AddActivityStoppedObserver are non-obsolete members
		/// alongside it.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("onActivityStarted", "()V", "")]
		public unsafe void OnActivityStarted () {
			const string __id = "onActivityStarted.()V";
			try {
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("onActivityStopped", "()V", "")]
		public unsafe void OnActivityStopped () {
			const string __id = "onActivityStopped.()V";
			try {
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("onMessageReceived", "(Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void OnMessageReceived (global::System.Collections.Generic.IDictionary<string, string>? p0, global::Kotlin.Jvm.Functions.IFunction1? p1) {
			// JavaDictionary.ToLocalJniHandle produces a Java Map local reference for the managed
			// dictionary. That reference, not the dictionary itself, is what Java receives.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			const string __id = "onMessageReceived.(Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 must derive from Java.Lang.Object for the handle cast, the same rule the
				// observer methods follow.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// The Map reference is deleted after the call. KeepAlive on both arguments keeps
				// their managed objects reachable until the static Java method has returned.
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// This static method passes only a string, so no KeepAlive is needed. The single local
		/// string reference is deleted in finally.
		/// </summary>
		[global::Android.Runtime.Register ("onNewPushToken", "(Ljava/lang/String;)V", "")]
		public static unsafe void OnNewPushToken (string? p0) {
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "onNewPushToken.(Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This instance call takes a Kotlin Function1. As with the observers, p0 must derive from
		/// Java.Lang.Object, and a null p0 is sent to Java as null.
		/// </summary>
		[global::Android.Runtime.Register ("setAppInstanceIDUpdateListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe void SetAppInstanceIDUpdateListener (global::Kotlin.Jvm.Functions.IFunction1? p0) {
			const string __id = "setAppInstanceIDUpdateListener.(Lkotlin/jvm/functions/Function1;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
