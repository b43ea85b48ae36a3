/*
 * Wraps the Java class com/belderel/quavilia/api/model/GetNotifyCampaignsIncluded, which carries a
 * list of NotifyAreaOfInterest objects. Managed lists are sent to Java as a local java/util/List
 * reference, which is deleted once the call returns. Lists that come back are wrapped as JavaList
 * objects. The constructor, InterestAreas, Component1 and Copy all find their Java targets through
 * the shared static _members table by JNI signature.
 */
#pragma warning disable 1591

using System;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='GetNotifyCampaignsIncluded']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/GetNotifyCampaignsIncluded", DoNotGenerateAcw=true)]
	public sealed partial class GetNotifyCampaignsIncluded : global::Java.Lang.Object {
		/// <summary>
		/// Maps this type to the Java class name given; a mismatch breaks every lookup made through
		/// _members.
		/// </summary>
		static readonly JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/GetNotifyCampaignsIncluded", typeof (GetNotifyCampaignsIncluded));

		/// <summary>
		/// JNI class handle obtained through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The Java.Lang.Object base resolves its calls for this type through the same table.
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
		/// Adopts an existing Java reference; GetObject relies on this constructor shape to wrap
		/// the result of Copy.
		/// </summary>
		internal GetNotifyCampaignsIncluded (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='GetNotifyCampaignsIncluded']/constructor[@name='GetNotifyCampaignsIncluded' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.belderel.quavilia.api.model.NotifyAreaOfInterest&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe GetNotifyCampaignsIncluded (global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java instance is bound, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			// ToLocalJniHandle yields a local reference to a Java list for p0. It is created
			// before the try so that the finally block can delete it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The signature uses the raw java/util/List type, so the element type is not
				// checked at the JNI boundary; the managed generic parameter is the only check.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// Deletes the local list reference and keeps p0 reachable until the Java
				// constructor has returned.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='GetNotifyCampaignsIncluded']/method[@name='getInterestAreas' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>? InterestAreas {
			[global::Android.Runtime.Register ("getInterestAreas", "()Ljava/util/List;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getInterestAreas.()Ljava/util/List;", this, null);
					// FromJniHandle wraps the returned Java list as JavaList<NotifyAreaOfInterest>
					// and takes over the local reference; items are fetched through JNI as they
					// are read.
					return global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='GetNotifyCampaignsIncluded']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>? Component1 ()
		{
			try {
				// component1 returns a java/util/List, the same type as getInterestAreas, and is
				// wrapped in the same way.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/util/List;", this, null);
				return global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='GetNotifyCampaignsIncluded']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.belderel.quavilia.api.model.NotifyAreaOfInterest&gt;']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/util/List;)Lcom/belderel/quavilia/api/model/GetNotifyCampaignsIncluded;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.GetNotifyCampaignsIncluded? Copy (global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>? interestAreas)
		{
			// Converts interestAreas in the same way as the constructor; the resulting local
			// reference is freed in the finally block.
			IntPtr native_interestAreas = global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest>.ToLocalJniHandle (interestAreas);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_interestAreas);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/util/List;)Lcom/belderel/quavilia/api/model/GetNotifyCampaignsIncluded;", this, __args);
				// Wraps the GetNotifyCampaignsIncluded that Java copy returns, or null.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.GetNotifyCampaignsIncluded> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releasing the list reference and keeping interestAreas alive both wait until the
				// JNI call has completed.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_interestAreas);
				global::System.GC.KeepAlive (interestAreas);
			}
		}
	} /* class GetNotifyCampaignsIncluded */
} /* namespace Com.Belderel.Quavilia.Api.Model */
#pragma warning restore 1591
