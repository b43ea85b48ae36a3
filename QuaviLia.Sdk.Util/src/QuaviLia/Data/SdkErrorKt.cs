/*
 * Makes two Java static overloads callable from .NET; both are registered as toSdkError on
 * com/belderel/quavilia/sdk/data/common/SdkErrorKt and return an SdkError. One takes a
 * ResponseEventType, an int code and a map from strings to string lists; the other takes a Java
 * exception. Each turns its arguments into JNI handles, calls through the shared _members table,
 * and wraps the returned Java object with GetObject, which yields null for a null result. The C#
 * namespace QuaviLia.Data differs from the Java package; the JNI name in the Register attribute is
 * what links the two.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

#nullable disable

namespace QuaviLia.Data {

	[Register ("com/belderel/quavilia/sdk/data/common/SdkErrorKt", DoNotGenerateAcw=true)]
	public sealed partial class SdkErrorKt : Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051", Justification = "Required to satisfy .NET constraints")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal SdkErrorKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every lookup uses this JNI class name, not the C# namespace. Moving the class to another
		/// namespace therefore does not change which Java class is called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/sdk/data/common/SdkErrorKt", typeof (SdkErrorKt));

		// Metadata.xml XPath method reference: path="/package/class[@name='SdkErrorKt']/method[@name='toSdkError' and count(parameter)=3 and parameter[1][@type='com.belderel.quavilia.sdk.jobs.ResponseEventType'] and parameter[2][@type='int'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.util.List&lt;java.lang.String&gt;&gt;']]"
		[Register ("toSdkError", "(Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;ILjava/util/Map;)Lcom/belderel/quavilia/sdk/data/common/SdkError;", "")]
		public static unsafe QuaviLia.Data.SdkError? ToSdkError (global::Com.Belderel.Quavilia.Sdk.Jobs.ResponseEventType p0, int code, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>?>? messages)
		{
			// Turns the dictionary into a local reference to a java.util.Map. This method owns
			// that reference and deletes it in the finally block.
			IntPtr native_messages = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>?>.ToLocalJniHandle (messages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Arguments go in Java parameter order: the event type handle (IntPtr.Zero when
				// null), then the code as a Java int, then the map handle.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (code);
				__args [2] = new JniArgumentValue (native_messages);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toSdkError.(Lcom/belderel/quavilia/sdk/jobs/ResponseEventType;ILjava/util/Map;)Lcom/belderel/quavilia/sdk/data/common/SdkError;", __args);
				// GetObject takes over the returned local reference and returns the managed
				// SdkError for it, or null when Java returned null.
				return global::Java.Lang.Object.GetObject<QuaviLia.Data.SdkError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The map reference is released only after Java has returned, because Java reads
				// the map during the call. KeepAlive then holds both managed arguments until this
				// point.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messages);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (messages);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='SdkErrorKt']/method[@name='toSdkError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("toSdkError", "(Ljava/lang/Exception;)Lcom/belderel/quavilia/sdk/data/common/SdkError;", "")]
		public static unsafe QuaviLia.Data.SdkError? ToSdkError (global::Java.Lang.Exception p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The exception is checked for null through an object cast, and its handle is read
				// through Java.Lang.Throwable, the base type that exposes it. A null exception
				// becomes IntPtr.Zero.
				__args [0] = new JniArgumentValue (((object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toSdkError.(Ljava/lang/Exception;)Lcom/belderel/quavilia/sdk/data/common/SdkError;", __args);
				// Wraps the returned SdkError the same way as the three-argument overload. Only
				// the exception needs keeping alive here, since no local reference was created for
				// the arguments.
				return global::Java.Lang.Object.GetObject<QuaviLia.Data.SdkError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
