/*
 * Wraps a Java class built from two strings and read back through getEmail, getPassword,
 * component1 and component2, with copy returning another instance. Each .NET string sent to Java
 * becomes a JNI local reference that is freed in a finally block, and each string or object coming
 * back is converted by a helper that takes over its local reference. All calls are made
 * non-virtually through the static _members table, which also names the Java class for the base
 * class's lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model;


// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']"
[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/LoginRequestData", DoNotGenerateAcw=true)]
public sealed partial class LoginRequestData : global::Java.Lang.Object
{

	/// <summary>
	/// Handle of the Java class held by _members, hiding the base-class member of the same name.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "It is expected that JniPeerMembers is used in a way that preserves the correct members")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Exposes the shared member table so base-class code resolves against this Java class.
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
		// Paired with ThresholdClass, this binds the base class's lookups to this wrapper type.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object. GetObject in Copy needs this constructor to build the managed
	/// peer for the returned handle.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "It is expected that JniPeerMembers is used in a way that preserves the correct members")]
	internal LoginRequestData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}


	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/constructor[@name='LoginRequestData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
	public unsafe LoginRequestData (string p0, string p1)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// If a Java object is already attached, for example when the Java side created this
		// instance, nothing more is created. Creating a second object would replace the existing
		// one.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Both strings become JNI local references before the try block. The finally block frees
		// them even if object creation throws.
		var native_p0 = JNIEnv.NewString (p0);
		var native_p1 = JNIEnv.NewString (p1);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			// Allocates the Java object for GetType(), using the two-string constructor signature
			// "(Ljava/lang/String;Ljava/lang/String;)V".
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
			// Attaches the new object before the Java constructor runs, so this already refers to
			// it during FinishCreateInstance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the same two arguments. The order Start, SetHandle,
			// Finish is required, because Finish needs the handle set in the step before.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			// Frees both local references. The Java object keeps its own references to any strings
			// it stores.
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}


	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/method[@name='getEmail' and count(parameter)=0]"
	public unsafe string Email {
			[Register ("getEmail", "()Ljava/lang/String;", "")]
			get {
				// A non-virtual call invokes exactly this class's getEmail, skipping any override
				// lookup.
				var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getEmail.()Ljava/lang/String;", this, null);
				// GetString converts the Java string into a .NET string and releases the local
				// reference it was given.
				return JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/method[@name='getPassword' and count(parameter)=0]"
	public unsafe string Password {
			[Register ("getPassword", "()Ljava/lang/String;", "")]
			get {
				// Same pattern as Email, using getPassword.
				var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPassword.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/method[@name='component1' and count(parameter)=0]"
	[Register ("component1", "()Ljava/lang/String;", "")]
	public unsafe string Component1 ()
	{
		// Calls the Java component1 and returns its string, converted the same way as the
		// properties.
		var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/method[@name='component2' and count(parameter)=0]"
	[Register ("component2", "()Ljava/lang/String;", "")]
	public unsafe string Component2 ()
	{
		// Calls the Java component2, converted the same way as component1.
		var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LoginRequestData']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/model/LoginRequestData;", "")]
	public unsafe global::Com.Belderel.Quavilia.Api.Model.LoginRequestData Copy (string email, string password)
	{
		// Both arguments become local references that the finally block must free.
		var native_email = JNIEnv.NewString (email);
		var native_password = JNIEnv.NewString (password);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_email);
			__args [1] = new JniArgumentValue (native_password);
			// Passes email and then password, in that order, as the Java copy parameters.
			var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/api/model/LoginRequestData;", this, __args);
			// The trailing ! only tells the compiler the result is non-null. No runtime check is
			// made.
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LoginRequestData> (__id.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_email);
			JNIEnv.DeleteLocalRef (native_password);
		}
	}

	/// <summary>
	/// The single static member table shared by every member of this class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/model/LoginRequestData", typeof (LoginRequestData));
}
