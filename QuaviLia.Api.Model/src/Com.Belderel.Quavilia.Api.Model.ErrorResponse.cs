/*
 * Wraps the Java class com/belderel/quavilia/api/model/ErrorResponse, whose only state here is a
 * map from strings to lists of strings. The constructor and Copy turn a managed IDictionary into a
 * local reference to a Java map, pass it through JNI and then delete that reference. Errors and
 * Component1 go the other way and wrap the Java map they receive as a managed dictionary. All
 * lookups go through the static _members table, keyed by JNI signature strings.
 */
#pragma warning disable 1591

using System;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ErrorResponse']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/ErrorResponse", DoNotGenerateAcw=true)]
	public sealed partial class ErrorResponse : global::Java.Lang.Object {
		/// <summary>
		/// Binds this managed type to the Java class name given; class, constructor and method
		/// lookups all depend on it.
		/// </summary>
		static readonly JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/ErrorResponse", typeof (ErrorResponse));

		/// <summary>
		/// JNI handle of the Java class, read through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the Java.Lang.Object base resolve its own calls for this type against the same
			// Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts a Java reference that already exists; a returned ErrorResponse is wrapped through
		/// a constructor of this shape.
		/// </summary>
		internal ErrorResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ErrorResponse']/constructor[@name='ErrorResponse' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.util.List&lt;java.lang.String&gt;&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Map;)V", "")]
		public unsafe ErrorResponse (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java instance is already bound, so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			// ToLocalJniHandle yields a local reference to a Java map for p0. It is made before
			// the try so that the finally block can delete it whatever the constructor call does.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The JNI signature names only java/util/Map, because generic types are erased.
				// Nothing at this layer checks that keys are strings and values are string lists;
				// only the managed parameter type does.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;)V", this, __args);
			} finally {
				// Deletes the local map reference once the constructor has returned. Local
				// references that are never deleted fill the JNI local reference table when calls
				// repeat on one thread.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ErrorResponse']/method[@name='getErrors' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>? Errors {
			[global::Android.Runtime.Register ("getErrors", "()Ljava/util/Map;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getErrors.()Ljava/util/Map;", this, null);
					// FromJniHandle wraps the returned Java map as a JavaDictionary and takes over
					// the local reference, so reads go to the Java map through JNI.
					return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ErrorResponse']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/util/Map;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>? Component1 ()
		{
			try {
				// component1 returns a java/util/Map, the same Java type as getErrors, and is
				// converted the same way.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/util/Map;", this, null);
				return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='ErrorResponse']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.util.List&lt;java.lang.String&gt;&gt;']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/util/Map;)Lcom/belderel/quavilia/api/model/ErrorResponse;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.ErrorResponse? Copy (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>? errors)
		{
			// Turns errors into a local Java map reference in the same way as the constructor. The
			// finally block must delete it whether or not the call succeeds.
			IntPtr native_errors = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (errors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_errors);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/util/Map;)Lcom/belderel/quavilia/api/model/ErrorResponse;", this, __args);
				// Wraps the ErrorResponse that the Java copy method returns, or returns null when
				// Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.ErrorResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_errors);
				// errors stays reachable until the Java call has finished with the map built from
				// it.
				global::System.GC.KeepAlive (errors);
			}
		}
	} /* class ErrorResponse */
} /* namespace Com.Belderel.Quavilia.Api.Model */
#pragma warning restore 1591
