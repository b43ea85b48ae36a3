/*
 * Wraps the Java class com/belderel/quavilia/api/model/CustomerResponse, which holds a single
 * Customer object. An instance can be built empty or around a Customer, read back through Data or
 * Component1, and copied with a new Customer through the Java copy method. Customer arguments
 * already carry Java handles, so they are passed directly and only kept alive for the duration of
 * the call; no local reference is created and none needs deleting. All members resolve their Java
 * targets through the static _members table.
 */
#pragma warning disable 1591

using System;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/CustomerResponse", DoNotGenerateAcw=true)]
	public sealed partial class CustomerResponse : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to the Java class name given; every lookup through _members uses it.
		/// </summary>
		static readonly JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/CustomerResponse", typeof (CustomerResponse));

		/// <summary>
		/// JNI class handle resolved through _members; the new modifier hides the base member of
		/// the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The Java.Lang.Object base uses this table for calls it makes for this type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// With ThresholdType, tells the base class which Java class and which managed type
			// this binding stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference; returned CustomerResponse objects are wrapped through
		/// a constructor of this shape.
		/// </summary>
		internal CustomerResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']/constructor[@name='CustomerResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CustomerResponse () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java instance is bound, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// No-argument construction: produce the Java object, bind and own its handle, then
				// finish, all with the ()V signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']/constructor[@name='CustomerResponse' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.api.model.Customer']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/belderel/quavilia/api/model/Customer;)V", "")]
		public unsafe CustomerResponse (global::Com.Belderel.Quavilia.Api.Model.Customer? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the Customer wrapper's own handle, or a null Java reference when p0 is
				// null. No new local reference is made, so nothing is deleted afterwards.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belderel/quavilia/api/model/Customer;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Same order as the no-argument constructor, using the Customer signature for all
				// three steps.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belderel/quavilia/api/model/Customer;)V", this, __args);
			} finally {
				// Keeps p0 reachable so that its handle stays valid until the Java constructor has
				// returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']/method[@name='getData' and count(parameter)=0]"
		public unsafe global::Com.Belderel.Quavilia.Api.Model.Customer? Data {
			[global::Android.Runtime.Register ("getData", "()Lcom/belderel/quavilia/api/model/Customer;", "")]
			get {
				try {
					// Calls getData non-virtually and wraps the returned Customer, or returns null
					// if Java returns null.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getData.()Lcom/belderel/quavilia/api/model/Customer;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.Customer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Lcom/belderel/quavilia/api/model/Customer;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.Customer? Component1 ()
		{
			try {
				// component1 returns a Customer, the same type as getData.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Lcom/belderel/quavilia/api/model/Customer;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.Customer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='CustomerResponse']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='com.belderel.quavilia.api.model.Customer']]"
		[global::Android.Runtime.Register ("copy", "(Lcom/belderel/quavilia/api/model/Customer;)Lcom/belderel/quavilia/api/model/CustomerResponse;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.CustomerResponse? Copy (global::Com.Belderel.Quavilia.Api.Model.Customer? data)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// data is passed by its existing handle, or as IntPtr.Zero when it is null.
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Lcom/belderel/quavilia/api/model/Customer;)Lcom/belderel/quavilia/api/model/CustomerResponse;", this, __args);
				// Wraps the CustomerResponse that the Java copy method returns and takes over its
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.CustomerResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps data alive until the Java copy call has finished with its handle.
				global::System.GC.KeepAlive (data);
			}
		}
	} /* class CustomerResponse */
} /* namespace Com.Belderel.Quavilia.Api.Model */
#pragma warning restore 1591
