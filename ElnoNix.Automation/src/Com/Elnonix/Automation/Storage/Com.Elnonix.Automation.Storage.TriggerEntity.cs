/*
 * Presents a Java storage object to C# as properties that read and write its instance fields
 * through JNI, using the same pattern as ScheduleEntity. Each property hands a "name.descriptor"
 * string to the static _members table. The double, boolean and int fields move by value, while the
 * JsonPredicate and string fields pass through local references that are handed to a wrapper on
 * read and deleted after a write. The parameterless constructor creates a new Java object, and the
 * protected one wraps an existing handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Automation.Storage
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']"
	[global::Android.Runtime.Register ("com/elnonix/automation/storage/TriggerEntity", DoNotGenerateAcw=true)]
	public class TriggerEntity : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='goal']"
		[Register ("goal")]
		public double Goal {
			// D is a 64-bit Java double that maps to C# double directly, so values such as 0.5 or
			// NaN pass through unchanged.
			get { return _members.InstanceFields.GetDoubleValue ("goal.D", this); }
			set { _members.InstanceFields.SetValue ("goal.D", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='isCancellation']"
		[Register ("isCancellation")]
		public bool IsCancellation {
			get { return _members.InstanceFields.GetBooleanValue ("isCancellation.Z", this); }
			set { _members.InstanceFields.SetValue ("isCancellation.Z", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='jsonPredicate']"
		[Register ("jsonPredicate")]
		public global::ElnoNix.Json.JsonPredicate JsonPredicate {
			// TransferLocalRef lets the returned wrapper take ownership of the local reference
			// that GetObjectValue returns.
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonPredicate> (_members.InstanceFields.GetObjectValue ("jsonPredicate.Lcom/elnonix/json/JsonPredicate;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("jsonPredicate.Lcom/elnonix/json/JsonPredicate;", this, new JniObjectReference (native_value));
				} finally {
					// Deleted in finally so the local reference is freed even when the write
					// throws. The Java field keeps its own reference to the predicate.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='parentScheduleId']"
		[Register ("parentScheduleId")]
		public string ParentScheduleId {
			// GetString frees the local reference it is given, so the getter needs no cleanup of
			// its own.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("parentScheduleId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// NewString creates a java.lang.String whose local reference is deleted below
				// after the field is set.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("parentScheduleId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='progress']"
		[Register ("progress")]
		public double Progress {
			// Read and written separately from Goal. Nothing here keeps the two in any relation,
			// so any check between progress and goal must happen in the caller or on the Java
			// side.
			get { return _members.InstanceFields.GetDoubleValue ("progress.D", this); }
			set { _members.InstanceFields.SetValue ("progress.D", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/field[@name='triggerType']"
		[Register ("triggerType")]
		public int TriggerType {
			// A 32-bit Java int, stored and returned as given with no validation in this class.
			get { return _members.InstanceFields.GetInt32Value ("triggerType.I", this); }
			set { _members.InstanceFields.SetValue ("triggerType.I", this, value); }
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The Java class name here drives every field lookup and the constructor, and it must
		/// match the JNI name exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/storage/TriggerEntity", typeof (TriggerEntity));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TriggerEntity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='TriggerEntity']/constructor[@name='TriggerEntity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TriggerEntity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the runtime is activating a peer for an existing
			// Java object, so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle is set before FinishCreateInstance, because that call runs the Java
				// no-argument constructor on this object.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
