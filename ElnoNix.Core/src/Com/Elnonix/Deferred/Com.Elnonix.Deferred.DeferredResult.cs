/*
 * Gives .NET for Android code access to a Java result hierarchy: an abstract DeferredResult and
 * five sealed outcome classes, each wrapping a Java object of the matching nested class. Each type
 * keeps one static JniPeerMembers that resolves its Java class and caches method lookups by JNI
 * signature. Constructors, property getters and runtime overrides all go through that table. A
 * public constructor creates the Java object with StartCreateInstance, attaches its handle with
 * SetHandle, then calls FinishCreateInstance, in that order; the (IntPtr, JniHandleOwnership)
 * constructors instead wrap a Java object that already exists. Only RetriableError and Success
 * carry data, and each read of their properties calls a Java getter, while DeferredResultInvoker
 * gives the runtime a concrete type for a Java DeferredResult that has no more specific managed
 * class.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;

namespace Com.Elnonix.Deferred {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult']"
	[Register ("com/elnonix/deferred/DeferredResult", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public abstract class DeferredResult : global::Java.Lang.Object {
		// Returns the JNI class reference that _members resolved for the Java DeferredResult
		// class. Each nested class declares its own with new, so it reports its own Java class
		// rather than this one.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Hands the runtime this type's shared member table, so JNI lookups made through the base
		// Java.Lang.Object use the DeferredResult class and its cached method IDs.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// The Java class here and the managed type below mark the binding level this class sits
		// at. The runtime compares them with an instance's actual type when routing calls, so both
		// must name the same level.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Comes from the typeof passed to _members, so it names DeferredResult and not whatever
		// subclass the instance really is.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists. The ownership value tells the base class how to
		// treat the incoming JNI reference, and the nested classes and the invoker chain to this
		// constructor.
		protected DeferredResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Built once per type. The string must match the Java class's JNI name exactly, or class
		// lookup fails when the type is first used. Every member of this class reads from it.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult", typeof (DeferredResult));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.NotFound']"
		[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult$NotFound", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
		public sealed class NotFound : global::Com.Elnonix.Deferred.DeferredResult {
			// Hides the outer class_ref, so NotFound.class_ref gives the handle of the nested Java
			// class named in _members below.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			// Points the runtime at NotFound's own member table, so calls on a NotFound resolve
			// against the DeferredResult$NotFound Java class and not its parent.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Used by the runtime to wrap a Java NotFound it already holds. Unlike the public
			// constructor, it never creates a new Java object.
			internal NotFound (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// The $ is the JNI spelling of a nested Java class; a dot in its place would not
			// resolve.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult$NotFound", typeof (NotFound));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.NotFound']/constructor[@name='DeferredResult.NotFound' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "Design-time XML should not contain removed constructors.")]
			public unsafe NotFound () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java object is already attached to this instance, as
				// when the Java side created it and the runtime is building the managed peer.
				// Creating a second Java object would leave the first unpaired, so construction
				// stops here.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				// The id is the bare JNI signature of the no-argument constructor, and it keys the
				// cached constructor lookup in _members.
				const string __id = "()V";
				// Allocates the Java object and returns a local reference to it. GetType is passed
				// so the Java class created follows the runtime type of this instance.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef gives the wrapper ownership of that local reference, so it is
				// not released separately here. The handle must be set before FinishCreateInstance
				// runs against this instance.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java ()V constructor on the object now attached to this instance. It
				// must follow SetHandle, which is the step that links the two.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.OutOfDate']"
		[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult$OutOfDate", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
		public sealed class OutOfDate : global::Com.Elnonix.Deferred.DeferredResult {
			// Same pattern as NotFound: returns the JNI class handle for DeferredResult$OutOfDate
			// and hides the outer class_ref.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			// Routes member lookups for OutOfDate instances through the OutOfDate table rather
			// than the parent's.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Wrapping constructor used by the runtime for an existing Java OutOfDate; it calls no
			// Java constructor.
			internal OutOfDate (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult$OutOfDate", typeof (OutOfDate));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.OutOfDate']/constructor[@name='DeferredResult.OutOfDate' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "Design-time XML should not contain removed constructors.")]
			public unsafe OutOfDate () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java peer is already attached, for example when the Java
				// side created the object first.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				const string __id = "()V";
				// Creates the Java OutOfDate, attaches its local reference to this wrapper, then
				// runs the no-argument Java constructor. The three calls must stay in this order.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.RetriableError']"
		[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult$RetriableError", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
		public sealed class RetriableError : global::Com.Elnonix.Deferred.DeferredResult {
			// Returns the JNI class handle for DeferredResult$RetriableError, hiding the outer
			// class_ref.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal RetriableError (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Member table for RetriableError. Both constructors and the RetryAfter getter look up
			// their JNI IDs through it.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult$RetriableError", typeof (RetriableError));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.RetriableError']/constructor[@name='DeferredResult.RetriableError' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "Design-time XML should not contain removed constructors.")]
			public unsafe RetriableError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early exit as the other constructors when a Java object is already bound.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				const string __id = "()V";
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.RetriableError']/constructor[@name='DeferredResult.RetriableError' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
			[Register (".ctor", "(Ljava/lang/Long;)V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "Design-time XML should not contain removed constructors.")]
			public unsafe RetriableError (global::Java.Lang.Long retryAfter) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Early exit when a Java object is already bound. On this path retryAfter is never
				// read or passed to Java.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				// This signature takes a boxed java.lang.Long, so retryAfter travels as an object
				// reference and can be null, rather than as a primitive long.
				const string __id = "(Ljava/lang/Long;)V";
				try {
					// One argument slot allocated on the stack. It only has to live for this
					// synchronous call, which is all the JNI invocation needs.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null retryAfter becomes a null JNI reference (IntPtr.Zero). Otherwise the
					// Long wrapper's existing handle is passed directly without a new local
					// reference, so nothing needs deleting afterwards.
					__args [0] = new JniArgumentValue (retryAfter == null ? IntPtr.Zero : ((global::Java.Lang.Object) retryAfter).Handle);
					var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The new object's local reference is handed to the wrapper, as in the
					// no-argument constructor.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the Long wrapper reachable until the JNI call returns. Without it, the
					// GC could finalize retryAfter after its handle was read and release the
					// reference while Java still uses it.
					global::System.GC.KeepAlive (retryAfter);
				}
			}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.RetriableError']/method[@name='getRetryAfter' and count(parameter)=0]"
			public unsafe global::Java.Lang.Long RetryAfter {
				// Calls the Java getRetryAfter on every access, with no caching on the managed
				// side. The call is made nonvirtually against DeferredResult$RetriableError,
				// matching this sealed managed class.
				[Register ("getRetryAfter", "()Ljava/lang/Long;", "")]
				get {
					const string __id = "getRetryAfter.()Ljava/lang/Long;";
					// GetObject wraps the returned local reference as a Java.Lang.Long and takes
					// ownership of it. A null return from Java gives null here, so callers must
					// handle a missing delay.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.Success']"
		[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult$Success", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
		public sealed class Success : global::Com.Elnonix.Deferred.DeferredResult {
			// Returns the JNI class handle for DeferredResult$Success, hiding the outer class_ref.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			// Points the runtime at Success's member table, so its constructor and getter resolve
			// against the nested Java class.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Wraps an existing Java Success for the runtime without running any Java constructor.
			internal Success (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult$Success", typeof (Success));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.Success']/constructor[@name='DeferredResult.Success' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register (".ctor", "(Ljava/lang/Object;)V", "")]
			public unsafe Success (global::Java.Lang.Object result) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Early exit when a Java object is already bound. In that case result is neither
				// converted nor passed to Java.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				// The signature takes java.lang.Object because the Java type parameter T does not
				// reach the JNI level, so any Java.Lang.Object can be supplied.
				const string __id = "(Ljava/lang/Object;)V";
				// Unlike RetriableError, the argument goes through ToLocalJniHandle, which yields
				// a fresh local reference for this call. That reference belongs to this method and
				// is released in the finally block.
				var native_result = JNIEnv.ToLocalJniHandle (result);
				try {
					// A single stack-allocated argument holding that local reference.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_result);
					var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The new object's local reference is given to the wrapper; only native_result
					// remains this method's to delete.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Deleting the argument reference on every path, even when the Java
					// constructor throws, keeps the thread's local reference table from filling up
					// during repeated constructions.
					JNIEnv.DeleteLocalRef (native_result);
					// Keeps result alive until after the JNI call, so its handle stays valid while
					// Java reads it.
					global::System.GC.KeepAlive (result);
				}
			}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.Success']/method[@name='getResult' and count(parameter)=0]"
			public unsafe global::Java.Lang.Object Result {
				// T is not carried into the managed type, so the value comes back as
				// Java.Lang.Object. Callers must convert it, for example with JavaCast, to the
				// type they expect.
				[Register ("getResult", "()Ljava/lang/Object;", "")]
				get {
					const string __id = "getResult.()Ljava/lang/Object;";
					// Invokes getResult each time the property is read. The returned local
					// reference is owned by the wrapper that GetObject produces.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.TimedOut']"
		[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult$TimedOut", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
		public sealed class TimedOut : global::Com.Elnonix.Deferred.DeferredResult {
			// Returns the JNI class handle for DeferredResult$TimedOut, hiding the outer
			// class_ref.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			// Routes lookups for TimedOut instances through its own member table.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType is currently preserved in linker XML; " +
			    "* avoids direct references to the get accessor which could be removed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Runtime wrapping constructor for an existing Java TimedOut; it creates nothing on
			// the Java side.
			internal TimedOut (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// The member table behind every TimedOut member and its no-argument constructor.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult$TimedOut", typeof (TimedOut));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.deferred']/class[@name='DeferredResult.TimedOut']/constructor[@name='DeferredResult.TimedOut' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "Design-time XML should not contain removed constructors.")]
			public unsafe TimedOut () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Stops here when the runtime has already bound a Java TimedOut to this instance.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
					return;
				}

				const string __id = "()V";
				// Same create, attach, construct order as the other no-argument constructors.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

		}
	}
	/// <summary>
	/// Registered under the abstract Java class name, so the runtime can pick this concrete type
	/// when it must wrap a DeferredResult handle that has no more specific managed class.
	/// DeferredResult itself is abstract and cannot be instantiated for that.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/deferred/DeferredResult", DoNotGenerateAcw=true)]
	internal class DeferredResultInvoker : DeferredResult {

		/// <summary>
		/// The only constructor. The runtime calls it with the handle to wrap, and no Java object
		/// is created from here.
		/// </summary>
		public DeferredResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Uses its own member table, whose managed type is the invoker. ThresholdType below
		/// therefore reports DeferredResultInvoker, while ThresholdClass, inherited from
		/// DeferredResult, still names the Java DeferredResult class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType has DynamicallyAccessedMembers attribute")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "ThresholdType has DynamicallyAccessedMembers attribute")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shares the Java class name with DeferredResult._members but binds it to the invoker
		/// type. Changing one name without the other would make the two disagree about which Java
		/// class they wrap.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/deferred/DeferredResult", typeof (DeferredResultInvoker));
	}
}
