/*
 * Wraps a Java class of four pickup location values so .NET code can create instances, read each
 * value and ask Java for altered copies over JNI. Every member goes through the shared static
 * _members, which resolves the Java class and caches method IDs keyed by the name-plus-signature
 * strings used below. The constructors and Copy pack their arguments into a stack-allocated JNI
 * argument array and call into Java. Afterwards they keep the managed arguments reachable and
 * delete the temporary Java string. The getters invoke Java accessors nonvirtually and turn each
 * returned local reference into a managed wrapper or .NET string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	[Register ("com/belderel/quavilia/api/model/AndroidPickupLocationFilter", DoNotGenerateAcw=true)]
	public sealed class AndroidPickupLocationFilter : global::Java.Lang.Object {
		/// <summary>
		/// The JNI class name here must match the Register attribute above, because every __id
		/// string in this class is resolved against the Java class that _members finds by this
		/// name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/model/AndroidPickupLocationFilter", typeof (AndroidPickupLocationFilter));

		/// <summary>
		/// Gives code in this assembly the cached Java class handle; _members keeps ownership of
		/// it, so callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Handing the base class this same _members makes any JNI call it makes on this object
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are both read from _members, so the Java class and
		/// managed type reported to the base class always describe the same registration.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as the one returned by Copy, without
		/// running a Java constructor; transfer tells the peer what to do with the passed
		/// reference.
		/// </summary>
		internal AndroidPickupLocationFilter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Propagating Java Constructors")]
		public unsafe AndroidPickupLocationFilter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer that already holds a Java handle returns here, so the constructor never
			// creates a second Java object for it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Allocation and construction are split. The new object's handle is stored on this
				// peer before FinishCreateInstance runs the Java constructor, so that constructor
				// runs on the object this wrapper owns. TransferLocalRef makes the peer
				// responsible for the returned local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[Register (".ctor", "(ILjava/lang/Float;Ljava/lang/String;Ljava/lang/Float;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Propagating Java Constructors")]
		public unsafe AndroidPickupLocationFilter (int proximityToSite, global::Java.Lang.Float? intervalSeconds, string? priority, global::Java.Lang.Float? smallestDisplacement) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Four slots, one per parameter, in the order of the JNI signature: int, Float,
			// String, Float. Reordering them would hand Java values of the wrong type.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			__args [0] = new JniArgumentValue (proximityToSite);
			// Only the raw handle goes into the slot; a null wrapper becomes IntPtr.Zero, which
			// Java receives as null.
			__args [1] = new JniArgumentValue ((intervalSeconds == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intervalSeconds).Handle);
			// The Java string is a new local reference owned by this constructor; the finally
			// block deletes it once the call has returned.
			var native_priority = JNIEnv.NewString (priority);
			__args [2] = new JniArgumentValue (native_priority);
			__args [3] = new JniArgumentValue ((smallestDisplacement == null) ? IntPtr.Zero : ((global::Java.Lang.Object) smallestDisplacement).Handle);
			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Float;Ljava/lang/String;Ljava/lang/Float;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Float;Ljava/lang/String;Ljava/lang/Float;)V", this, __args);
			} finally {
				// __args holds only raw handles, so these calls keep the Float wrappers reachable
				// until the Java constructor has read them; the string needs none because its
				// reference is owned and deleted here.
				global::System.GC.KeepAlive (intervalSeconds);
				global::System.GC.KeepAlive (smallestDisplacement);
				JNIEnv.DeleteLocalRef (native_priority);
			}
		}

		/// <summary>
		/// Each read makes a fresh nonvirtual JNI call through the cached method ID; nothing is
		/// cached in the wrapper. GetObject takes over the returned local reference. The ! only
		/// silences the nullable warning and adds no runtime check.
		/// </summary>
		public unsafe global::Java.Lang.Float IntervalSeconds {
			[Register ("getIntervalSeconds", "()Ljava/lang/Float;", "")]
			get {
				const string __id = "getIntervalSeconds.()Ljava/lang/Float;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		public unsafe string? Priority {
			[Register ("getPriority", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPriority.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a .NET string; with TransferLocalRef it
				// also releases the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		public unsafe int ProximityToSite {
			[Register ("getProximityToSite", "()I", "")]
			get {
				const string __id = "getProximityToSite.()I";
			try {
				// A primitive int comes back by value, so no JNI reference is created or released.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		public unsafe global::Java.Lang.Float SmallestDisplacement {
			[Register ("getSmallestDisplacement", "()Ljava/lang/Float;", "")]
			get {
				const string __id = "getSmallestDisplacement.()Ljava/lang/Float;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AndroidPickupLocationFilter']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()I", "")]
		public unsafe int Component1 ()
		{
			const string __id = "component1.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AndroidPickupLocationFilter']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/Float;", "")]
		public unsafe global::Java.Lang.Float? Component2 ()
		{
			const string __id = "component2.()Ljava/lang/Float;";
			try {
				// This result is declared nullable and has no null-forgiving operator, while the
				// IntervalSeconds getter, with the same Java return type and the same GetObject
				// call, is declared non-nullable.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AndroidPickupLocationFilter']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string? Component3 ()
		{
			const string __id = "component3.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AndroidPickupLocationFilter']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Ljava/lang/Float;", "")]
		public unsafe global::Java.Lang.Float? Component4 ()
		{
			const string __id = "component4.()Ljava/lang/Float;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AndroidPickupLocationFilter']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Float'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Float']]"
		[Register ("copy", "(ILjava/lang/Float;Ljava/lang/String;Ljava/lang/Float;)Lcom/belderel/quavilia/api/model/AndroidPickupLocationFilter;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.AndroidPickupLocationFilter? Copy (int proximityToSite, global::Java.Lang.Float? intervalSeconds, string? priority, global::Java.Lang.Float? smallestDisplacement)
		{
			// Calls the Java copy method on this instance with four new values and wraps the
			// object Java returns. The arguments follow the same order and null rules as the
			// four-argument constructor.
			const string __id = "copy.(ILjava/lang/Float;Ljava/lang/String;Ljava/lang/Float;)Lcom/belderel/quavilia/api/model/AndroidPickupLocationFilter;";
			// The Java string is created first so its handle can fill slot 2; finally deletes it
			// after the call.
			var native_priority = JNIEnv.NewString (priority);
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (proximityToSite);
			__args [1] = new JniArgumentValue ((intervalSeconds == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intervalSeconds).Handle);
			__args [2] = new JniArgumentValue (native_priority);
			__args [3] = new JniArgumentValue ((smallestDisplacement == null) ? IntPtr.Zero : ((global::Java.Lang.Object) smallestDisplacement).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference. It can return a wrapper
				// already registered for that Java object, and otherwise builds one through the
				// internal (IntPtr, JniHandleOwnership) constructor.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.AndroidPickupLocationFilter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both Float wrappers reachable until Java has used their handles from
				// __args.
				global::System.GC.KeepAlive (intervalSeconds);
				global::System.GC.KeepAlive (smallestDisplacement);
				JNIEnv.DeleteLocalRef (native_priority);
			}
		}

	}
}
