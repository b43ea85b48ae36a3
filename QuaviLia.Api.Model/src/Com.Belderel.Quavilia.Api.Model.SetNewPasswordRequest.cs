/*
 * Wraps the Java class com/belderel/quavilia/api/model/SetNewPasswordRequest so .NET code can
 * build one around a SetNewPasswordRequestData and read it back through JNI. Every member finds
 * the Java class and its methods through the one static _members table, keyed by the JNI class
 * name and by the name and signature string in each __id. The public constructor creates the Java
 * object and binds this wrapper to it. Data, Component1 and Copy each make a nonvirtual call on
 * that Java object and wrap the returned local reference as a managed peer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequest']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/SetNewPasswordRequest", DoNotGenerateAcw=true)]
	public sealed partial class SetNewPasswordRequest : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for com/belderel/quavilia/api/model/SetNewPasswordRequest, read from
		/// the shared peer members so every member here resolves the same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			// Returns the same handle as ThresholdClass; both come from the peer type that
			// _members resolves.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base this type's member table, so calls made through the base
		/// class look up members on this Java class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class the Java class and the managed type
		/// this wrapper binds; both are read from _members.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, with transfer saying whether this wrapper takes over
		/// that reference; GetObject can use this path to build a peer for a returned handle.
		/// </summary>
		internal SetNewPasswordRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once for the type; it maps the JNI class name to this managed type, and every
		/// call below looks up its Java method here.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/belderel/quavilia/api/model/SetNewPasswordRequest", typeof (SetNewPasswordRequest));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequest']/constructor[@name='SetNewPasswordRequest' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.api.model.SetNewPasswordRequestData']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)V", "")]
		public unsafe SetNewPasswordRequest (global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle; if one is already set, the wrapper is already
			// bound to a Java object, so construction stops and no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed as IntPtr.Zero, which Java receives as null; otherwise only
				// the raw handle of the wrapped data object goes across.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance produces the Java reference, and SetHandle binds it to this
				// wrapper and takes over the local reference before FinishCreateInstance runs, so
				// the peer is in place by the time creation completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the JNI work is done, because the argument buffer holds
				// only its raw handle and a collected wrapper could release that Java reference
				// early.
				global::System.GC.KeepAlive (p0);
			}
		}

		public unsafe global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData Data {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequest']/method[@name='getData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getData", "()Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;", "")]
			get {
				const string __id = "getData.()Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;";
				try {
					// Each read crosses into Java; the result is a local reference that GetObject
					// wraps and takes over, and a null handle comes back as null.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequest']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData Component1 ()
		{
			const string __id = "component1.()Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;";
			try {
				// Calls Java component1, which has the same signature as getData; its result is
				// wrapped the same way as in Data.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequest']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.api.model.SetNewPasswordRequestData']]"
		[global::Android.Runtime.Register ("copy", "(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)Lcom/belderel/quavilia/api/model/SetNewPasswordRequest;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequest Copy (global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData data)
		{
			const string __id = "copy.(Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;)Lcom/belderel/quavilia/api/model/SetNewPasswordRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null data is passed as Java null; this wrapper is the receiver, so the call
				// runs on its own handle.
				__args [0] = new JniArgumentValue (data == null ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps whatever object Java's copy returns; this wrapper's handle is left
				// unchanged.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in the constructor, data must stay alive until the call that uses its handle
				// has returned.
				global::System.GC.KeepAlive (data);
			}
		}

	}
}
