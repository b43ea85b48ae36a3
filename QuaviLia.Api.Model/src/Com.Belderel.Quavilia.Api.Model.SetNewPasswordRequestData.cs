/*
 * Wraps the Java class com/belderel/quavilia/api/model/SetNewPasswordRequestData, which carries
 * three strings, for .NET code. Going in, managed strings become Java strings through
 * JNIEnv.NewString and are passed by handle to the Java constructor or to copy. A finally block
 * deletes those local references whether the call succeeds or throws. Coming back, the getters and
 * the component methods make a nonvirtual Java call whose string local reference JNIEnv.GetString
 * converts and releases. All method lookups go through the shared static _members table.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591
#nullable enable

namespace Com.Belderel.Quavilia.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/SetNewPasswordRequestData", DoNotGenerateAcw=true)]
	public sealed partial class SetNewPasswordRequestData : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for com/belderel/quavilia/api/model/SetNewPasswordRequestData, shared
		/// with the members below through _members.
		/// </summary>
		internal static IntPtr class_ref {
			// Returns the same handle as ThresholdClass, taken from the peer type that _members
			// resolves.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this type's member table, so calls made through the base class
		/// resolve against this Java class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the base class which Java class this wrapper binds exactly.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type paired with that Java class in _members.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; GetObject can use this path when a Java call returns
		/// one of these objects.
		/// </summary>
		internal SetNewPasswordRequestData (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once for the type; it maps the JNI class name to this managed type and resolves
		/// every method id used below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/belderel/quavilia/api/model/SetNewPasswordRequestData", typeof (SetNewPasswordRequestData));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/constructor[@name='SetNewPasswordRequestData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SetNewPasswordRequestData (string? p0, string? p1, string? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle; if one is already set, the wrapper is bound to
			// an existing Java object and construction stops without making another.
			if (Handle != IntPtr.Zero)
				return;

			// Each argument becomes a new Java string local reference, and a null argument gives
			// IntPtr.Zero, which Java sees as null; all three exist before the try so the finally
			// block can delete each one.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				// Three slots filled with p0, p1 and p2 in that order; the managed names carry no
				// meaning, so the Java constructor's parameter order decides which field each
				// string fills.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// StartCreateInstance produces the Java reference, and SetHandle binds it and
				// takes over the local reference before FinishCreateInstance completes creation on
				// this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// These lines only drop this code's handles on the three Java strings, and they
				// run even if creation throws, which keeps the thread's local reference table from
				// filling up.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		public unsafe string? Confirmation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='getConfirmation' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getConfirmation", "()Ljava/lang/String;", "")]
			get {
				// The id joins the Java method name and its JNI signature with a dot, and _members
				// looks up the method by that key.
				const string __id = "getConfirmation.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString converts the returned Java string and, given TransferLocalRef,
					// releases its local reference; a null Java string comes back as null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? Password {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='getPassword' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPassword", "()Ljava/lang/String;", "")]
			get {
				// Same path as Confirmation, calling getPassword instead.
				const string __id = "getPassword.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? ResetPasswordToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='getResetPasswordToken' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getResetPasswordToken", "()Ljava/lang/String;", "")]
			get {
				// Same path as Confirmation, calling getResetPasswordToken instead.
				const string __id = "getResetPasswordToken.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			// The binding maps component1 only by name and signature, so which of the three
			// strings it returns is decided by the Java class.
			const string __id = "component1.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string? Component2 ()
		{
			// Same path as Component1, for the Java component2 method.
			const string __id = "component2.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string? Component3 ()
		{
			// Same path as Component1, for the Java component3 method.
			const string __id = "component3.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SetNewPasswordRequestData']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData? Copy (string? resetPasswordToken, string? password, string? confirmation)
		{
			const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/model/SetNewPasswordRequestData;";
			// Copy names the Java parameter order as resetPasswordToken, password, confirmation;
			// each becomes a local Java string, and null passes as Java null.
			IntPtr native_resetPasswordToken = global::Android.Runtime.JNIEnv.NewString (resetPasswordToken);
			IntPtr native_password = global::Android.Runtime.JNIEnv.NewString (password);
			IntPtr native_confirmation = global::Android.Runtime.JNIEnv.NewString (confirmation);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_resetPasswordToken);
				__args [1] = new JniArgumentValue (native_password);
				__args [2] = new JniArgumentValue (native_confirmation);
				// Runs on this instance's handle; GetObject wraps the returned reference as its
				// own peer and gives null if Java returns null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.SetNewPasswordRequestData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted even if copy throws; any string Java kept is held by Java's own
				// references, not by these handles.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_resetPasswordToken);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_confirmation);
			}
		}

	}
}
