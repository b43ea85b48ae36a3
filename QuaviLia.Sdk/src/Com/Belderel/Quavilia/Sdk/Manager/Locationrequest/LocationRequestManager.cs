/*
 * Lets .NET code drive a Java-side location request manager through JNI, and lets Java call
 * location providers that are written in .NET or Java. LocationRequestManager holds a handle to an
 * existing Java object; its only constructor is internal and takes that handle.
 * AddLocationProvider forwards a provider's Java handle to the Java method addLocationProvider.
 * ILocationProvider mirrors a Java callback interface whose requestLocation takes an Android
 * Context and a Kotlin one-argument function. ILocationProviderInvoker works in both directions:
 * it calls a Java object that implements the interface, and its static handler routes Java calls
 * to a managed implementation.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Manager.Locationrequest
{
	/// <summary>
	/// The Register name ties this wrapper to the Java class by its JNI path. DoNotGenerateAcw
	/// stops a Java-side class from being emitted for this type, because the Java class already
	/// exists.
	/// </summary>
	[Register("com/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager", DoNotGenerateAcw = true)]
	public sealed class LocationRequestManager : Java.Lang.Object
	{
		/// <summary>
		/// The third Register argument names the invoker type. It is used to wrap a Java object
		/// that implements this interface when that object reaches managed code without a managed
		/// implementation behind it.
		/// </summary>
		[Register("com/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager$LocationProvider", "", "Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager/ILocationProviderInvoker")]
		public interface ILocationProvider : IJavaObject
		{
			/// <summary>
			/// The connector string names the static handler and the assembly that Java resolves to
			/// reach a managed implementation. The JNI signature must match the Java method
			/// exactly, or the lookup fails at run time.
			/// </summary>
			[Register("requestLocation", "(Landroid/content/Context;Lkotlin/jvm/functions/Function1;)V", "GetRequestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_Handler:Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager/ILocationProviderInvoker, QuaviLiaCore")]
			void RequestLocation(global::Android.Content.Context? context, global::Kotlin.Jvm.Functions.IFunction1? callback);
		}

		/// <summary>
		/// Wraps a plain Java object implementing LocationProvider so that managed calls to
		/// RequestLocation become JNI calls on that object.
		/// </summary>
		[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager$LocationProvider", DoNotGenerateAcw=true)]
		internal class ILocationProviderInvoker : global::Java.Lang.Object, ILocationProvider {
			/// <summary>
			/// Keyed on the interface's JNI name, so java_class_ref and ThresholdType describe the
			/// interface rather than the concrete class of the wrapped object.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager$LocationProvider", typeof (ILocationProviderInvoker));

			/// <summary>
			/// Global reference to the concrete runtime class of the wrapped object. It is created
			/// in the constructor, used for the method ID lookup, and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
			static IntPtr java_class_ref {
				// Resolves the interface class itself; Validate uses it to check that a handle
				// implements the interface.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "Trimmer can calculate a MethodBody size, thus keeping all methods")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the concrete class held in class_ref, not the interface class from
				// _members.
				get { return class_ref; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This is a compatibility API")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static ILocationProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ILocationProvider> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base-constructor call, before the handle is adopted. A handle
				// whose object does not implement the interface raises InvalidCastException naming
				// both the object's class and the expected type.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.belderel.quavilia.sdk.manager.locationrequest.LocationRequestManager.LocationProvider"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference only when one is held. Resetting it to zero
				// afterwards means a second Dispose does not delete the same reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ILocationProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only in the current JNI
				// frame. It is promoted to a global reference so it outlives the frame, and the
				// local one is deleted so local references do not pile up.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached marshalling delegate for Java-to-managed calls. It is built on the first
			/// request for the handler and then reused.
			/// </summary>
			static Delegate? cb_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_;
			static Delegate GetRequestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_Handler ()
			{
				if (cb_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_ == null)
					cb_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RequestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_);
				return cb_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_;
			}

			/// <summary>
			/// Entry point when Java calls requestLocation on a managed implementation. The target
			/// and both arguments are wrapped with DoNotTransfer because the Java caller still owns
			/// those references. A null Java argument arrives as a null p0 or p1.
			/// </summary>
			static void n_RequestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native__callback)
			{
				// The null-forgiving operator assumes the Java receiver always maps to a managed
				// ILocationProvider.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager.ILocationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
				global::Kotlin.Jvm.Functions.IFunction1? p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native__callback, JniHandleOwnership.DoNotTransfer);
				__this.RequestLocation (p0, p1);
			}

			/// <summary>
			/// Method ID cached per instance and resolved against class_ref, the concrete class, on
			/// the first call only.
			/// </summary>
			IntPtr id_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_;
			public unsafe void RequestLocation (global::Android.Content.Context? context, global::Kotlin.Jvm.Functions.IFunction1? callback)
			{
				if (id_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
					id_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "requestLocation", "(Landroid/content/Context;Lkotlin/jvm/functions/Function1;)V");
				// Two stack-allocated JNI arguments, in the order of the Java signature: context
				// first, then callback.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (callback);
				// CallVoidMethod dispatches virtually, so the wrapped object's own requestLocation
				// implementation runs.
				JNIEnv.CallVoidMethod (Handle, id_requestLocation_Landroid_content_Context_Lkotlin_jvm_functions_Function1_, __args);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared by JniPeerMembers, ThresholdClass, ThresholdType and the instance-method calls
		/// below; all of them are keyed on the outer Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager", typeof (LocationRequestManager));

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "Trimmer can calculate a MethodBody size, thus keeping all methods")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This is a compatibility API")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used only when wrapping an existing Java reference; transfer says whether this wrapper
		/// takes ownership of that reference.
		/// </summary>
		internal LocationRequestManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager.locationrequest']/class[@name='LocationRequestManager']/method[@name='addLocationProvider' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.sdk.manager.locationrequest.LocationRequestManager.LocationProvider']]"
		[Register("addLocationProvider", "(Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager$LocationProvider;)V", "")]
		public unsafe void AddLocationProvider (global::Com.Belderel.Quavilia.Sdk.Manager.Locationrequest.LocationRequestManager.ILocationProvider? provider)
		{
			// The id combines the method name and JNI signature. InvokeNonvirtualVoidMethod uses
			// it to find and call the method declared on this exact class.
			const string __id = "addLocationProvider.(Lcom/belderel/quavilia/sdk/manager/locationrequest/LocationRequestManager$LocationProvider;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null provider is sent as IntPtr.Zero, which Java receives as null. The cast
				// requires the provider to derive from Java.Lang.Object, otherwise it throws
				// InvalidCastException before any JNI call.
				__args [0] = new JniArgumentValue ((provider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) provider).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed provider reachable until the Java call returns, so its handle
				// is not released while Java is still reading it.
				GC.KeepAlive (provider);
			}
		}
	}
}
