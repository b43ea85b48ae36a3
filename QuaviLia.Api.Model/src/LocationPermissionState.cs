/*
 * Exposes a Java enum to .NET: five static properties each read one enum constant through JNI, and
 * ValueOf and Values call the enum's static lookup methods. Every member goes through the single
 * static _members table, which names the Java class and resolves fields and methods by name plus
 * JNI signature. Java references that come back are wrapped with GetObject or GetArray under
 * TransferLocalRef, so the wrapper takes over each JNI local reference rather than leaving it
 * open. Instances only come from existing Java handles, since there is no public constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model;


// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']"
[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/LocationPermissionState", DoNotGenerateAcw=true)]
public sealed partial class LocationPermissionState : global::Java.Lang.Enum
{

	// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/field[@name='AUTHORIZED_ALWAYS']"
	[Register ("authorized_always")]
	public static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState AuthorizedAlways {
		get {
			// Each read goes back to the JVM. GetObjectValue fetches the static field by name and
			// type signature, where "L...;" is the JNI form of this class. GetObject then wraps
			// the returned handle. Nothing is cached in this class.
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (_members.StaticFields.GetObjectValue ("authorized_always.Lcom/belderel/quavilia/api/model/LocationPermissionState;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/field[@name='AUTHORIZED_ALWAYS_NOT_ENABLED']"
	[Register ("authorized_always_not_enabled")]
	public static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState AuthorizedAlwaysNotEnabled {
		get {
			// Same lookup as AuthorizedAlways with a different field name. The name and signature
			// strings must match the Java field exactly, or the lookup fails at run time instead
			// of at build time.
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (_members.StaticFields.GetObjectValue ("authorized_always_not_enabled.Lcom/belderel/quavilia/api/model/LocationPermissionState;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/field[@name='AUTHORIZED_WHEN_IN_USE']"
	[Register ("authorized_when_in_use")]
	public static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState AuthorizedWhenInUse {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (_members.StaticFields.GetObjectValue ("authorized_when_in_use.Lcom/belderel/quavilia/api/model/LocationPermissionState;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/field[@name='AUTHORIZED_WHEN_IN_USE_NOT_ENABLED']"
	[Register ("authorized_when_in_use_not_enabled")]
	public static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState AuthorizedWhenInUseNotEnabled {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (_members.StaticFields.GetObjectValue ("authorized_when_in_use_not_enabled.Lcom/belderel/quavilia/api/model/LocationPermissionState;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/field[@name='DENIED']"
	[Register ("denied")]
	public static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState Denied {
		get {
			// The TransferLocalRef argument hands the local reference from GetObjectValue to the
			// wrapper, so the JNI local reference table does not grow with repeated reads.
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (_members.StaticFields.GetObjectValue ("denied.Lcom/belderel/quavilia/api/model/LocationPermissionState;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Handle of the Java class object held by _members. The new modifier hides the base-class
	/// member of the same name, so code using this type sees this enum's class rather than
	/// java.lang.Enum.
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
		// Returns the shared static table, so base-class machinery resolves methods and fields
		// against this Java class.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		// Together with ThresholdType, tells the base class which Java class and managed type this
		// wrapper is bound to.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java reference, and transfer tells the base class how to treat that
	/// reference. The static properties and ValueOf reach instances through GetObject, which needs
	/// a constructor of this shape.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "It is expected that JniPeerMembers is used in a way that preserves the correct members")]
	internal LocationPermissionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}


	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("valueOf", "(Ljava/lang/String;)Lcom/belderel/quavilia/api/model/LocationPermissionState;", "")]
	public unsafe static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState? ValueOf (string p0)
	{
		// NewString copies p0 into a new Java string and returns a JNI local reference. That
		// reference is freed in the finally block whether or not the call succeeds.
		var native_p0 = JNIEnv.NewString (p0);
		try {
			// The single argument lives on the stack only for the duration of the call, which is
			// why the method is marked unsafe.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			// Calls the Java static valueOf, where the string must match a constant's Java name
			// exactly, case included. A name that matches nothing makes the Java side throw rather
			// than return null.
			var __id = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/belderel/quavilia/api/model/LocationPermissionState;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState> (__id.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Runs even when valueOf throws, so the string's local reference is never left behind.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='LocationPermissionState']/method[@name='values' and count(parameter)=0]"
	[Register ("values", "()[Lcom/belderel/quavilia/api/model/LocationPermissionState;", "")]
	public unsafe static global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState?[]? Values ()
	{
		// values takes no arguments, so no argument buffer is passed.
		var __id = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/belderel/quavilia/api/model/LocationPermissionState;", null);
		// GetArray builds a managed array of wrappers from the Java array and releases its local
		// reference. Changing the returned array does not change the enum.
		return (global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState?[]?) global::Android.Runtime.JNIEnv.GetArray (__id.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Belderel.Quavilia.Api.Model.LocationPermissionState));
	}

	/// <summary>
	/// Created once when the type is initialised. Every property and method above depends on it, so
	/// the class path string must match the Java class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/model/LocationPermissionState", typeof (LocationPermissionState));
}
