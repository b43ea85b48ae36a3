/*
 * Wraps a Java class built from two ints and read back as Id and BeaconMajor, plus component1,
 * component2 and copy. All arguments and most results are ints passed by value as JNI jint, so no
 * Java references are allocated for them and, unlike LoginRequestData, no try/finally cleanup is
 * needed. Only Copy receives an object reference, and GetObject takes that over. Calls resolve
 * through the static _members table by name and JNI signature; for example, "(II)V" is a
 * constructor taking two ints and returning nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model;


// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']"
[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/NotifyAreaOfInterest", DoNotGenerateAcw=true)]
public sealed partial class NotifyAreaOfInterest : global::Java.Lang.Object
{

	/// <summary>
	/// Handle of the Java class held by _members.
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
	/// Wraps an existing Java object. Copy reaches it through GetObject.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026", Justification = "It is expected that JniPeerMembers is used in a way that preserves the correct members")]
	internal NotifyAreaOfInterest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}


	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/constructor[@name='NotifyAreaOfInterest' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[Register (".ctor", "(II)V", "")]
	public unsafe NotifyAreaOfInterest (int p0, int p1)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java object is already attached, for example when the Java side
		// created this instance.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// The two ints are copied into stack JniArgumentValue slots. Nothing here needs freeing
		// afterwards.
		var __args = stackalloc JniArgumentValue [2];
		__args [0] = new JniArgumentValue (p0);
		__args [1] = new JniArgumentValue (p1);
		// Allocates the object, attaches the handle, then runs the Java constructor. Finish
		// depends on the handle set just before it.
		var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
	}


	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/method[@name='getBeaconMajor' and count(parameter)=0]"
	public unsafe int BeaconMajor {
			[Register ("getBeaconMajor", "()I", "")]
			get {
				// The key is the method name joined to its JNI signature, where "()I" means no
				// arguments and an int result.
				const string __id = "getBeaconMajor.()I";
				// Non-virtual call, so the int comes straight from this class's getBeaconMajor.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/method[@name='getId' and count(parameter)=0]"
	public unsafe int Id {
			[Register ("getId", "()I", "")]
			get {
				const string __id = "getId.()I";
				// Same pattern as BeaconMajor, using getId.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/method[@name='component1' and count(parameter)=0]"
	[Register ("component1", "()I", "")]
	public unsafe int Component1 ()
	{
		const string __id = "component1.()I";
		// Returns whatever the Java component1 yields as an int, with no conversion step.
		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		return __rm;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/method[@name='component2' and count(parameter)=0]"
	[Register ("component2", "()I", "")]
	public unsafe int Component2 ()
	{
		const string __id = "component2.()I";
		// Returns the int from the Java component2, with no conversion step.
		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		return __rm;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='NotifyAreaOfInterest']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[Register ("copy", "(II)Lcom/belderel/quavilia/api/model/NotifyAreaOfInterest;", "")]
	public unsafe global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest Copy (int id, int beaconMajor)
	{
		var __args = stackalloc JniArgumentValue [2];
		// id and beaconMajor are passed in that order as the two Java int parameters.
		__args [0] = new JniArgumentValue (id);
		__args [1] = new JniArgumentValue (beaconMajor);
		var __id = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(II)Lcom/belderel/quavilia/api/model/NotifyAreaOfInterest;", this, __args);
		// GetObject wraps the returned instance and takes over its local reference. The !
		// suppresses only the compiler's nullable warning.
		return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.NotifyAreaOfInterest> (__id.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	/// <summary>
	/// Built once at type initialisation. Every member above uses it, so the class path must match
	/// the Java class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/model/NotifyAreaOfInterest", typeof (NotifyAreaOfInterest));
}
