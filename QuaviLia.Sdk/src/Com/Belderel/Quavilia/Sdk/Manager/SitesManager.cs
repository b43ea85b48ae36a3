/*
 * Lets .NET code call a Java site manager through JNI: a constant, a nested Companion class, two
 * deprecated getters for all sites, and several fetch methods. Instances wrap existing Java
 * objects through an internal constructor; Companion can also be constructed from managed code.
 * The getters return the Java result as a JavaList or a LiveData wrapper. Each fetch method
 * converts its .NET strings into Java local references, passes nullable Integer and callback
 * arguments as handles or null, and calls the Java method non-virtually. It then frees the string
 * references and keeps the wrappers alive in a finally block. Results come back through the Kotlin
 * function callbacks rather than return values.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Sdk.Manager
{
	[Register("com/belderel/quavilia/sdk/manager/SitesManager", DoNotGenerateAcw = true)]
	public sealed class SitesManager : Java.Lang.Object
	{
		/// <summary>
		/// Mirrors the Java field DEFAULT_OPERATIONAL_STATUS. Because it is a const, its value is
		/// compiled into calling code.
		/// </summary>
		[Register("DEFAULT_OPERATIONAL_STATUS")]
		public const string DefaultOperationalStatus = "live";

		/// <summary>
		/// Wrapper for the Java nested class SitesManager$Companion, with its own peer members
		/// keyed on that JNI name.
		/// </summary>
		[Register("com/belderel/quavilia/sdk/manager/SitesManager$Companion", DoNotGenerateAcw = true)]
		public sealed class Companion : Java.Lang.Object
		{
			/// <summary>
			/// Resolves the Companion's Java class through its own _members, not the outer class's.
			/// </summary>
			internal static new IntPtr class_ref
			{
				get
				{
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "Trimmer can calculate a MethodBody size, thus keeping all methods")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers
			{
				get
				{
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass
			{
				get
				{
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This is a compatibility API")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType
			{
				get
				{
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Adopts an existing Java reference; transfer controls whether this wrapper owns it.
			/// </summary>
			internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a new Java Companion through its constructor that takes a
			/// DefaultConstructorMarker. The base is first called with IntPtr.Zero. If a handle is
			/// already attached after that, the method returns without creating a second Java
			/// object.
			/// </summary>
			[Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion(global::Kotlin.Jvm.Internal.DefaultConstructorMarker p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null marker is passed as a Java null.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

					// StartCreateInstance returns a reference to the new Java object, SetHandle
					// binds it to this wrapper and takes ownership of the local reference, and
					// FinishCreateInstance completes construction. The handle is bound between
					// these two steps, so the wrapper is already attached when construction
					// finishes.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this.GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					// Keeps the marker wrapper reachable until the JNI constructor call is done.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// A static initializer, so it runs before any Companion constructor touches _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/manager/SitesManager$Companion", typeof(Companion));
		}

		/// <summary>
		/// Class handle of the outer SitesManager Java class, resolved lazily through _members.
		/// </summary>
		internal static new IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "Trimmer can calculate a MethodBody size, thus keeping all methods")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get
			{
				return _members;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This is a compatibility API")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2096:UnrecognizedReflectionPattern", Justification = "It's okay to access `PeerReference` as it's all generated code which is rooted via `[Register]`")]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType
		{
			get
			{
				return _members.ManagedPeerType;
			}
		}

		internal SitesManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Peer members for the outer class, used by every getter and fetch method below to find
		/// Java methods by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/sdk/manager/SitesManager", typeof(SitesManager));

		/// <summary>
		/// Calls the Java getAll method and exposes the result as a managed IList of Site.
		/// </summary>
		[global::System.Obsolete(@"deprecated")]
		public unsafe global::System.Collections.Generic.IList<global::QuaviLia.Data.Site> All
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='getAll' and count(parameter)=0]"
			[Register("getAll", "()Ljava/util/List;", "")]
			get
			{
				const string __id = "getAll.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
					// TransferLocalRef hands the returned local reference to the JavaList wrapper,
					// which then owns it.
					return global::Android.Runtime.JavaList<global::QuaviLia.Data.Site>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls the Java getAllLiveData method and wraps the returned LiveData object.
		/// </summary>
		[global::System.Obsolete(@"deprecated")]
		public unsafe global::AndroidX.Lifecycle.LiveData AllLiveData
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='getAllLiveData' and count(parameter)=0]"
			[Register("getAllLiveData", "()Landroidx/lifecycle/LiveData;", "")]
			get
			{
				const string __id = "getAllLiveData.()Landroidx/lifecycle/LiveData;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
					// GetObject takes ownership of the returned local reference and returns a
					// managed LiveData wrapper for it.
					return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='fetch' and count(parameter)=5 and parameter[1][@type='com.belderel.quavilia.sdk.data.location.CircularRegion'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='java.lang.Integer'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.jvm.functions.Function2']]"
		[global::System.Obsolete(@"deprecated")]
		[Register("fetch", "(Lcom/belderel/quavilia/sdk/data/location/CircularRegion;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void Fetch(global::Com.Belderel.Quavilia.Sdk.Data.Location.CircularRegion? region, global::Java.Lang.Integer? p1, global::Java.Lang.Integer? p2, string? operationalStatus, global::Kotlin.Jvm.Functions.IFunction2? callback)
		{
			// The status string becomes a Java string local reference before the try block. The
			// finally block always deletes it, even if the Java call throws.
			IntPtr native_operationalStatus = JNIEnv.NewString (operationalStatus);
			const string __id = "fetch.(Lcom/belderel/quavilia/sdk/data/location/CircularRegion;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Each nullable object argument becomes its handle, or IntPtr.Zero when null, so
				// Java receives null for an omitted region, Integer or callback. The order must
				// match the JNI signature: region, two Integers, status, callback.
				__args [0] = new JniArgumentValue ((region == null) ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (native_operationalStatus);
				__args [4] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Non-virtual invocation runs the fetch overload declared on SitesManager for this
				// exact signature.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_operationalStatus);
				// These wrappers stay reachable until the JNI call returns, so their handles
				// remain valid while Java uses them.
				GC.KeepAlive (region);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
				GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='fetch' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function3']]"
		[global::System.Obsolete(@"deprecated")]
		[Register("fetch", "(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V", "")]
		public unsafe void Fetch(string? query, global::Java.Lang.Integer? p1, string? operationalStatus, global::Kotlin.Jvm.Functions.IFunction3? callback)
		{
			// This overload takes a query string instead of a region and a three-argument
			// callback. Both strings are converted up front and freed in finally.
			IntPtr native_query = JNIEnv.NewString (query);
			IntPtr native_operationalStatus = JNIEnv.NewString (operationalStatus);
			const string __id = "fetch.(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Argument order follows the signature: query, Integer, status, callback.
				__args [0] = new JniArgumentValue (native_query);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_operationalStatus);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_query);
				JNIEnv.DeleteLocalRef (native_operationalStatus);
				// Only the Java-object arguments need KeepAlive; the string arguments are raw JNI
				// references freed just above.
				GC.KeepAlive (p1);
				GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='fetchAll' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function2']]"
		[global::System.Obsolete(@"deprecated")]
		[Register("fetchAll", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void FetchAll(string? query, string? operationalStatus, global::Kotlin.Jvm.Functions.IFunction2? callback)
		{
			// Same conversion and cleanup pattern as the query overload of Fetch, but with no
			// Integer argument and a two-argument callback.
			IntPtr native_query = JNIEnv.NewString (query);
			IntPtr native_operationalStatus = JNIEnv.NewString (operationalStatus);
			const string __id = "fetchAll.(Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_query);
				__args [1] = new JniArgumentValue (native_operationalStatus);
				// A null callback reaches Java as null.
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_query);
				JNIEnv.DeleteLocalRef (native_operationalStatus);
				GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.manager']/class[@name='SitesManager']/method[@name='fetchByPartnerIdentifier' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function2']]"
		[Register("fetchByPartnerIdentifier", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void FetchByPartnerIdentifier(string? partnerIdentifier, string? operationalStatus, global::Kotlin.Jvm.Functions.IFunction2? callback)
		{
			// The only fetch method here without the deprecated mark. It takes a partner
			// identifier and status and reports through a two-argument callback.
			IntPtr native_partnerIdentifier = JNIEnv.NewString (partnerIdentifier);
			IntPtr native_operationalStatus = JNIEnv.NewString (operationalStatus);
			const string __id = "fetchByPartnerIdentifier.(Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Order matches the Java signature: identifier, status, callback.
				__args [0] = new JniArgumentValue (native_partnerIdentifier);
				__args [1] = new JniArgumentValue (native_operationalStatus);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both string references are deleted in finally whether the call succeeds or
				// throws; the callback wrapper is kept alive until the call completes.
				JNIEnv.DeleteLocalRef (native_partnerIdentifier);
				JNIEnv.DeleteLocalRef (native_operationalStatus);
				GC.KeepAlive (callback);
			}
		}
	}
}
