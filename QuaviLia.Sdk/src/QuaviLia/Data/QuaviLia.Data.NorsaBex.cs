/*
 * Wraps a Java password-reset data class and a second Java class so that .NET code on Android can
 * use them. Each member forwards to a Java method over JNI through the class's static _members
 * table. Strings going in become JNI local references that are freed once the call finishes, and
 * strings or objects coming back are converted and their local references released. Constructors
 * build the Java peer only when no handle exists yet. The second class binds only its type and its
 * wrapping constructor. Compiler warning 1591, for public members without XML docs, is turned off
 * for the whole file.
 */
#pragma warning disable 1591

namespace QuaviLia.Data {
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/data/customer/NewPasswordInfo", DoNotGenerateAcw=true)]
	public sealed class NewPasswordInfo : global::Java.Lang.Object {
		/// <summary>
		/// Looks up the Java class and caches method IDs under name-plus-signature keys; every
		/// member below goes through it, so this class string must stay identical to the one in the
		/// Register attribute above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/sdk/data/customer/NewPasswordInfo", typeof (NewPasswordInfo));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cached type as the overrides below.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers are not linked away without the preserve directive, when the members are registered manually.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base Java.Lang.Object at this class's member table, so its own JNI
			// helpers resolve against this Java class rather than a base one.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers are not linked away without the preserve directive, when the members are registered manually.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// Same class handle as class_ref, exposed through the base-class override.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers are not linked away without the preserve directive, when the members are registered manually.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer states whether this wrapper takes over
		/// the given reference. GetObject in Copy relies on a constructor of this shape to build
		/// wrappers for returned objects.
		/// </summary>
		internal NewPasswordInfo (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NewPasswordInfo () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// When a handle is already attached, a Java object exists for this wrapper, so
			// returning here avoids creating a second one.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {

				global::Java.Interop.JniObjectReference o;
				// Allocates the Java object for the runtime type of this wrapper with the
				// no-argument signature.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// TransferLocalRef lets the wrapper take ownership of the new reference; the
				// handle must be set before FinishCreateInstance, which invokes the constructor on
				// this.
				SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe NewPasswordInfo (string? p0, string? p1, string? p2) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference; the finally block deletes all three even
			// if creation throws, so repeated construction does not pile up local references.
			global::System.IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			global::System.IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			global::System.IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				// Three argument slots, filled in the same order as the three String parameters in
				// the signature; swapping them would pass values to the wrong Java parameters.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				global::Java.Interop.JniObjectReference o;
				// The signature text must match the Java constructor exactly, otherwise the method
				// lookup fails at run time instead of at build time.
				o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		public unsafe string ConfirmPassword {
			[global::Android.Runtime.Register ("getConfirmPassword", "()Ljava/lang/String;", "")]
			get {
				// Key into the _members cache: Java method name, a dot, then the JNI signature.
				const string __id = "getConfirmPassword.()Ljava/lang/String;";
				try {

					// A nonvirtual call runs this exact Java getter without virtual dispatch on
					// the Java side.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString converts the returned reference to a managed string and releases
					// the local reference; the ! only silences the nullable warning and adds no
					// run-time check.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setConfirmPassword", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setConfirmPassword.(Ljava/lang/String;)V";
				// The managed value is copied into a new Java string; its local reference is
				// deleted in finally whether or not the setter call throws.
				global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					// Passes the single string argument prepared above to setConfirmPassword.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same getter and setter pattern as ConfirmPassword, bound to getPassword and setPassword.
		/// </summary>
		public unsafe string Password {
			[global::Android.Runtime.Register ("getPassword", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPassword.()Ljava/lang/String;";
				try {

					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returned Java string is converted and its local reference released in one
					// step.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setPassword", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPassword.(Ljava/lang/String;)V";
				global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern again, bound to getResetPasswordToken and setResetPasswordToken.
		/// </summary>
		public unsafe string ResetPasswordToken {
			[global::Android.Runtime.Register ("getResetPasswordToken", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getResetPasswordToken.()Ljava/lang/String;";
				try {

					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setResetPasswordToken", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setResetPasswordToken.(Ljava/lang/String;)V";
				// Local reference for the token string, released in the finally block below.
				global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Returns the string from the Java component1 method; the three component methods all
		/// follow the same call-and-convert pattern as the property getters.
		/// </summary>
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
			try {

				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Forwards to Java component2 and converts the result like the getters above.
		/// </summary>
		[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			try {

				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Forwards to Java component3 and converts the result like the getters above.
		/// </summary>
		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string Component3 ()
		{
			const string __id = "component3.()Ljava/lang/String;";
			try {

				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Calls Java copy with three strings and returns the Java object it produces, wrapped as a
		/// managed NewPasswordInfo.
		/// </summary>
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/customer/NewPasswordInfo;", "")]
		public unsafe global::QuaviLia.Data.NewPasswordInfo Copy (string? resetPasswordToken, string? password, string? confirmPassword)
		{
			global::System.IntPtr native_resetPasswordToken = global::Android.Runtime.JNIEnv.NewString (resetPasswordToken);
			global::System.IntPtr native_password = global::Android.Runtime.JNIEnv.NewString (password);
			global::System.IntPtr native_confirmPassword = global::Android.Runtime.JNIEnv.NewString (confirmPassword);
			try {
				// Argument order follows the signature: reset token, password, confirm password.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_resetPasswordToken);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_password);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_confirmPassword);
				const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/belderel/quavilia/sdk/data/customer/NewPasswordInfo;";
				// The inner try wraps only the call; the outer finally frees the three argument
				// references after the call returns or throws.
				try {

					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// GetObject takes over the returned local reference and produces the managed
					// wrapper for it, using the handle-taking constructor when no wrapper exists
					// yet.
					return global::Java.Lang.Object.GetObject<global::QuaviLia.Data.NewPasswordInfo> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_resetPasswordToken);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_confirmPassword);
			}
		}

	}

	/// <summary>
	/// Binds the second Java class only as a type: its handle and peer overrides, with no Java
	/// methods or fields exposed.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/quavilia/sdk/data/customer/NewPasswordInfoKt", DoNotGenerateAcw=true)]
	public sealed class NewPasswordInfoKt : global::Java.Lang.Object {
		/// <summary>
		/// Separate member table keyed to this class's own Java name, independent of the one in
		/// NewPasswordInfo.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/sdk/data/customer/NewPasswordInfoKt", typeof (NewPasswordInfoKt));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the wrapping constructor exists and it is internal, so outside code can obtain
		/// instances only from objects Java hands back.
		/// </summary>
		internal NewPasswordInfoKt (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
