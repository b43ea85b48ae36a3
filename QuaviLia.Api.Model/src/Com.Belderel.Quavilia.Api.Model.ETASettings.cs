/*
 * Wraps the Java class com/belderel/quavilia/api/model/ETASettings so managed code can create,
 * read and copy its instances through JNI. Every member goes through the shared static _members
 * table, which finds the Java class and looks up constructors and methods by their JNI signature
 * strings. Constructors first produce the Java object and then bind its handle to this wrapper.
 * Getters call the Java method without virtual dispatch and wrap the local reference that comes
 * back, taking ownership of it. Values travel as boxed Java Integer and Double objects, so each
 * one may be null in either direction.
 */
#pragma warning disable 1591

using System;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/ETASettings", DoNotGenerateAcw=true)]
	public sealed partial class ETASettings : global::Java.Lang.Object {
		/// <summary>
		/// Ties this managed type to the Java class name given; the name must match the Java class
		/// exactly, or every lookup made through _members fails.
		/// </summary>
		static readonly JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/ETASettings", typeof (ETASettings));

		/// <summary>
		/// Raw JNI handle of the Java class, read through _members; the new modifier hides the base
		/// class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the shared lookup table to the Java.Lang.Object base, so calls the base makes
			// for this type resolve against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base class which Java class and which
			// managed type this binding corresponds to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference instead of creating a Java object, and transfer says
		/// whether the wrapper takes over that reference. Java.Lang.Object.GetObject relies on a
		/// constructor of this shape when Copy returns an ETASettings.
		/// </summary>
		internal ETASettings (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/constructor[@name='ETASettings' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ETASettings () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java instance is bound to this wrapper, so
			// returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance produces the Java object for the ()V signature, SetHandle
				// binds it and takes over the local reference, and FinishCreateInstance completes
				// construction against this. The three calls must stay in this order and must use
				// the same signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/constructor[@name='ETASettings' and count(parameter)=2 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.Double']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Integer;Ljava/lang/Double;)V", "")]
		public unsafe ETASettings (global::Java.Lang.Integer? p0, global::Java.Lang.Double? p1) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots on the stack, one for each constructor parameter. A null p0
				// or p1 is sent to Java as a null reference, IntPtr.Zero.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The signature lists Integer and then Double, matching the order of __args; if
				// either is swapped, no Java constructor matches.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Double;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Double;)V", this, __args);
			} finally {
				// Keeps p0 and p1 reachable until the JNI calls return, so their finalizers cannot
				// release the Java objects whose handles sit in __args.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/method[@name='getCacheFilterETASecondsMultiplier' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? CacheFilterETASecondsMultiplier {
			[global::Android.Runtime.Register ("getCacheFilterETASecondsMultiplier", "()Ljava/lang/Double;", "")]
			get {
				try {
					// Calls getCacheFilterETASecondsMultiplier non-virtually and wraps the
					// returned Double; a null Java result gives null here.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCacheFilterETASecondsMultiplier.()Ljava/lang/Double;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/method[@name='getMinimumETACacheInterval' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? MinimumETACacheInterval {
			[global::Android.Runtime.Register ("getMinimumETACacheInterval", "()Ljava/lang/Integer;", "")]
			get {
				try {
					// Follows the same path for getMinimumETACacheInterval and returns a boxed
					// Integer or null. Nothing is cached, so each read crosses JNI again.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMinimumETACacheInterval.()Ljava/lang/Integer;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component1 ()
		{
			try {
				// component1 returns an Integer, the same type as the constructor's first
				// parameter.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/lang/Integer;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Ljava/lang/Double;", "")]
		public unsafe global::Java.Lang.Double? Component2 ()
		{
			try {
				// component2 returns a Double, the same type as the constructor's second
				// parameter.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/Double;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ETASettings']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.Double']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/Integer;Ljava/lang/Double;)Lcom/belderel/quavilia/api/model/ETASettings;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.ETASettings? Copy (global::Java.Lang.Integer? p0, global::Java.Lang.Double? p1)
		{
			try {
				// Marshals its arguments the same way as the two-argument constructor, then calls
				// the Java copy method and wraps the ETASettings it returns, or null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/Integer;Ljava/lang/Double;)Lcom/belderel/quavilia/api/model/ETASettings;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.ETASettings> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both arguments alive until the Java copy call has finished with their
				// handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
	} /* class ETASettings */
} /* namespace Com.Belderel.Quavilia.Api.Model */
#pragma warning restore 1591
