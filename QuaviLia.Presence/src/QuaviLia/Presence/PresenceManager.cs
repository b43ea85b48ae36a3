/*
 * Wraps the Java presence manager and its Kotlin companion. The manager covers setup with an
 * Android Context and a UUID, creation of locators from identifier bytes and a payload, starting a
 * locator, and stopping, which returns an SdkError. Code reaches the companion through the static
 * Manager property, which reads the Java Companion field. The wrapper keeps no state beyond its
 * _members table, so Active and PresenceUUID are read from Java on every access. Each call
 * converts its arguments to Java references, crosses JNI through _members, and releases any
 * references it created in a finally block, even when Java throws.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

#nullable enable
#pragma warning disable CA1416, CA1416, CA1422, CA1422 // https://github.com/xamarin/xamarin-android/issues/6962, https://github.com/xamarin/xamarin-android/issues/6964

namespace QuaviLia.Presence
{
	/// <summary>
	/// Binds this sealed wrapper to the Java manager class. No Java-side class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register("com/belderel/quavilia/sdk/presence/PresenceManager", DoNotGenerateAcw=true)]
	public sealed class PresenceManager : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("Companion")]
		public static global::QuaviLia.Presence.PresenceManager.Companion Manager {
			get {
				// Reads the static Java field named Companion on every access and wraps it as a
				// Companion peer. The key joins the field name with the JNI type of the nested
				// class, whose $ separates outer and inner names.
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceManager.Companion> (_members.StaticFields.GetObjectValue ("Companion.Lcom/belderel/quavilia/sdk/presence/PresenceManager$Companion;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Kotlin companion of the manager, wrapped as a subclass of the SingletonHolder
		/// binding. The only members shown here are its peer plumbing and constructors.
		/// </summary>
		[global::Android.Runtime.Register("com/belderel/quavilia/sdk/presence/PresenceManager$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Com.Belderel.Quavilia.Sdk.Util.SingletonHolder {

			/// <summary>
			/// Handle of the companion's Java class, resolved through the companion's own _members
			/// table, not the outer one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:UnrecognizedReflectionPattern",
				Justification = "_members.JniPeerType.PeerReference.Handle always constructed Java type instances; the " +
				                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the companion's own member table, so its lookups target the $Companion
				// Java class.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Together with ThresholdType, this reports the companion's Java class and managed
				// type to the base class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName'",
				Justification = "We only generate references for existing Java type instances; the " +
				                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The runtime uses this constructor to wrap the companion object that Java already
			/// created, such as the one Manager returns.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager.Companion']/constructor[@name='PresenceManager.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// The handle is already set when the runtime has bound this instance to a Java
				// object, and then creating a second Java object must be skipped.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// StartCreateInstance allocates the Java object for the runtime type of this
					// instance. Because Companion is sealed, that type is always Companion.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((object) this).GetType (), __args);
					// The handle must be bound before FinishCreateInstance runs the Java
					// constructor, so the peer is registered if Java calls back into it during
					// construction.
					SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					// This keeps the marker wrapper alive until the Java constructor has returned.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// The companion's own table, keyed by the nested JNI name with $. It is separate from
			/// the manager's table below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/PresenceManager$Companion", typeof (Companion));
		}

		/// <summary>
		/// Handle of the manager's Java class, resolved through the outer _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:UnrecognizedReflectionPattern",
			Justification = "_members.JniPeerType.PeerReference.Handle always constructed Java type instances; the " +
			                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Routes the manager's member lookups through its own table instead of the base class
			// table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this reports the manager's Java class and managed type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName'",
			Justification = "We only generate references for existing Java type instances; the " +
			                "(IntPtr, JniHandleOwnership) constructor will not be removed")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a manager that Java already created.
		/// </summary>
		internal PresenceManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/constructor[@name='PresenceManager' and count(parameter)=2 and parameter[1][@type='kotlin.Unit'] and parameter[2][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[global::Android.Runtime.Register (".ctor", "(Lkotlin/Unit;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe PresenceManager (global::Kotlin.Unit? p0, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p1) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this instance already has a Java handle, which is the same guard
			// the companion constructor uses.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The Java object is created and bound to this peer before its constructor runs,
				// in the same two-step order as the companion constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/Unit;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/Unit;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
			} finally {
				// Both argument wrappers stay reachable until the Java constructor has finished.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		public unsafe global::QuaviLia.Presence.PresenceLocator? Active {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='getActive' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActive", "()Lcom/belderel/quavilia/sdk/presence/PresenceLocator;", "")]
			get {
				const string __id = "getActive.()Lcom/belderel/quavilia/sdk/presence/PresenceLocator;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The current locator is fetched from Java on each read. A null Java reference
					// comes back as null.
					return global::Java.Lang.Object.GetObject<global::QuaviLia.Presence.PresenceLocator> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Java.Util.UUID? PresenceUUID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='getPresenceUUID' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPresenceUUID", "()Ljava/util/UUID;", "")]
			get {
				const string __id = "getPresenceUUID.()Ljava/util/UUID;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns Java's UUID peer, not a System.Guid. Like Active, it is read from
					// Java each time.
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='configure' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.UUID']]"
		[global::Android.Runtime.Register ("configure", "(Landroid/content/Context;Ljava/util/UUID;)V", "")]
		public unsafe void Configure (global::Android.Content.Context? p0, global::Java.Util.UUID? p1)
		{
			const string __id = "configure.(Landroid/content/Context;Ljava/util/UUID;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The Context is already a Java object, so only its handle is passed. A null
				// Context or UUID is sent as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// This keeps the Context and UUID wrappers alive until configure has returned.
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='createLocatorWithIdentifier' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("createLocatorWithIdentifier", "([BLjava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe void CreateLocatorWithIdentifier (byte[]? p0, string? p1, global::Kotlin.Jvm.Functions.IFunction2? p2)
		{
			const string __id = "createLocatorWithIdentifier.([BLjava/lang/String;Lkotlin/jvm/functions/Function2;)V";
			// Copies the identifier bytes into a new Java array; for example, a 16-byte p0 becomes
			// a 16-element Java byte[].
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			// Makes a Java copy of the payload string. The finally frees it.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The cast means the callback must derive from Java.Lang.Object. An object that
				// only implements IFunction2 in C# would throw InvalidCastException.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The Java method returns nothing, so the callback is the only argument that can
				// carry work back to the caller.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// After the call, the Java array is copied back into p0, so any bytes Java changed
				// appear in the caller's array. The local reference is deleted after that copy.
				if (p0 != null) {
					if (p0 != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					}
				}
				// Frees the Java copy of the payload whether the call returned or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// The string p1 needs no KeepAlive because Java received its own copy before the
				// call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='start' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.sdk.presence.PresenceLocator']]"
		[global::Android.Runtime.Register ("start", "(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V", "")]
		public unsafe void Start (global::QuaviLia.Presence.PresenceLocator? p0)
		{
			const string __id = "start.(Lcom/belderel/quavilia/sdk/presence/PresenceLocator;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast is an upcast, because PresenceLocator derives from Java.Lang.Object. A
				// null locator is sent as a null Java reference.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// This keeps the locator wrapper alive until start has returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.sdk.presence']/class[@name='PresenceManager']/method[@name='stop' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stop", "()Lcom/belderel/quavilia/sdk/data/common/SdkError;", "")]
		public unsafe global::QuaviLia.Data.SdkError? Stop ()
		{
			const string __id = "stop.()Lcom/belderel/quavilia/sdk/data/common/SdkError;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The Java SdkError result is wrapped as a managed peer, and TransferLocalRef
				// releases the local reference. A null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.SdkError> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The manager's member table, used by every call and property above. The JNI name must
		/// match the Java class exactly, or lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/presence/PresenceManager", typeof (PresenceManager));
	}
}
