/*
 * Exposes a Java storage object to C# as properties that read and write its instance fields over
 * JNI, keeping no managed state beyond the peer handle. Every property passes a "name.descriptor"
 * string to the shared static _members, which finds the Java field and does the typed get or set.
 * Primitive fields move by value. Object, string and list fields go through a local JNI reference:
 * the getter hands it to a managed wrapper, and the setter deletes it once the write is done.
 * Instances come from the parameterless constructor, which creates a new Java object, or from the
 * protected handle constructor, which wraps one that already exists.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Automation.Storage
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']"
	[global::Android.Runtime.Register ("com/elnonix/automation/storage/ScheduleEntity", DoNotGenerateAcw=true)]
	public class ScheduleEntity : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='appState']"
		[Register ("appState")]
		public int AppState {
			get { return _members.InstanceFields.GetInt32Value ("appState.I", this); }
			// Writes go straight to the Java field. The name and descriptor must match the Java
			// declaration exactly, or the field lookup fails at run time rather than at compile
			// time.
			set { _members.InstanceFields.SetValue ("appState.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='audience']"
		[Register ("audience")]
		public global::Com.Elnonix.Audience.AudienceSelector Audience {
			// GetObjectValue returns a local reference. TransferLocalRef makes the returned
			// wrapper take ownership of it, so the getter needs no DeleteLocalRef of its own.
			get { return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector> (_members.InstanceFields.GetObjectValue ("audience.Lcom/elnonix/audience/AudienceSelector;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// ToLocalJniHandle yields a local reference for the managed value. It is released
				// below because JNI local references are limited per frame, and repeated setter
				// calls in one native frame would otherwise pile them up.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("audience.Lcom/elnonix/audience/AudienceSelector;", this, new JniObjectReference (native_value));
				} finally {
					// Runs even when SetValue throws, so a failed write still frees the local
					// reference. The Java field keeps its own reference to the object, so deleting
					// this local one leaves the stored value in place.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='bypassHoldoutGroups']"
		[Register ("bypassHoldoutGroups")]
		public bool BypassHoldoutGroups {
			// Z is the JNI descriptor for a Java boolean. It maps to C# bool with no conversion
			// step in this class.
			get { return _members.InstanceFields.GetBooleanValue ("bypassHoldoutGroups.Z", this); }
			set { _members.InstanceFields.SetValue ("bypassHoldoutGroups.Z", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='campaigns']"
		[Register ("campaigns")]
		public global::ElnoNix.Json.JsonValue Campaigns {
			// The descriptor names the Java class com/elnonix/json/JsonValue. If that Java type is
			// moved or renamed, this lookup fails even though the managed type still compiles.
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (_members.InstanceFields.GetObjectValue ("campaigns.Lcom/elnonix/json/JsonValue;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("campaigns.Lcom/elnonix/json/JsonValue;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='count']"
		[Register ("count")]
		public int Count {
			// Like the other accessors, each access is one JNI read or write. Code that touches
			// the property inside a loop pays a native transition every time, so read it once into
			// a local when that matters.
			get { return _members.InstanceFields.GetInt32Value ("count.I", this); }
			set { _members.InstanceFields.SetValue ("count.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='data']"
		[Register ("data")]
		public global::ElnoNix.Json.JsonValue Data {
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (_members.InstanceFields.GetObjectValue ("data.Lcom/elnonix/json/JsonValue;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("data.Lcom/elnonix/json/JsonValue;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='editGracePeriod']"
		[Register ("editGracePeriod")]
		public long EditGracePeriod {
			// J marks a 64-bit Java long, which has the same range as C# long. A value such as
			// 9,223,372,036,854,775,807 round-trips unchanged.
			get { return _members.InstanceFields.GetInt64Value ("editGracePeriod.J", this); }
			set { _members.InstanceFields.SetValue ("editGracePeriod.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='executionState']"
		[Register ("executionState")]
		public int ExecutionState {
			get { return _members.InstanceFields.GetInt32Value ("executionState.I", this); }
			set { _members.InstanceFields.SetValue ("executionState.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='executionStateChangeDate']"
		[Register ("executionStateChangeDate")]
		public long ExecutionStateChangeDate {
			// Same long pattern as EditGracePeriod. This class does not relate this field to
			// ExecutionState, so updating one leaves the other as it was.
			get { return _members.InstanceFields.GetInt64Value ("executionStateChangeDate.J", this); }
			set { _members.InstanceFields.SetValue ("executionStateChangeDate.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='frequencyConstraintIds']"
		[Register ("frequencyConstraintIds")]
		public global::System.Collections.IList FrequencyConstraintIds {
			// JavaList.FromJniHandle takes over the local reference, as TransferLocalRef states,
			// and returns it as a non-generic IList. Elements come back typed as object, so
			// callers must cast them.
			get { return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("frequencyConstraintIds.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// The setter accepts any IList. JavaList.ToLocalJniHandle turns it into a
				// java.util.List local reference, which the finally block then deletes.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("frequencyConstraintIds.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='group']"
		[Register ("group")]
		public string Group {
			// JNIEnv.GetString turns the java.lang.String local reference into a managed string.
			// Under TransferLocalRef it also frees that reference.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("group.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// NewString makes a java.lang.String from the managed text. The local reference it
				// returns is deleted below once the field holds the string.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("group.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='id']"
		[Register ("id")]
		public int Id {
			// Another 32-bit int field. Nothing in this class ties it to ScheduleId, so the two
			// are set independently.
			get { return _members.InstanceFields.GetInt32Value ("id.I", this); }
			set { _members.InstanceFields.SetValue ("id.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='interval']"
		[Register ("interval")]
		public long Interval {
			get { return _members.InstanceFields.GetInt64Value ("interval.J", this); }
			set { _members.InstanceFields.SetValue ("interval.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='limit']"
		[Register ("limit")]
		public int Limit {
			// Limit and Count are separate int fields with no check between them here. Any rule
			// that relates them has to be kept by the caller or by the Java side.
			get { return _members.InstanceFields.GetInt32Value ("limit.I", this); }
			set { _members.InstanceFields.SetValue ("limit.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='messageType']"
		[Register ("messageType")]
		public string MessageType {
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("messageType.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("messageType.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='metadata']"
		[Register ("metadata")]
		public global::ElnoNix.Json.JsonMap Metadata {
			// JsonMap uses its own descriptor, Lcom/elnonix/json/JsonMap;, which differs from the
			// JsonValue fields. Changing the property type without changing the descriptor breaks
			// the lookup.
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonMap> (_members.InstanceFields.GetObjectValue ("metadata.Lcom/elnonix/json/JsonMap;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Same create-then-delete pattern as the JsonValue setters. The value must be a
				// JsonMap because the field's Java type is JsonMap.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("metadata.Lcom/elnonix/json/JsonMap;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='newUserEvaluationDate']"
		[Register ("newUserEvaluationDate")]
		public long NewUserEvaluationDate {
			get { return _members.InstanceFields.GetInt64Value ("newUserEvaluationDate.J", this); }
			set { _members.InstanceFields.SetValue ("newUserEvaluationDate.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='priority']"
		[Register ("priority")]
		public int Priority {
			get { return _members.InstanceFields.GetInt32Value ("priority.I", this); }
			set { _members.InstanceFields.SetValue ("priority.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='productId']"
		[Register ("productId")]
		public string ProductId {
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("productId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("productId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='regionId']"
		[Register ("regionId")]
		public string RegionId {
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("regionId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("regionId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='reportingContext']"
		[Register ("reportingContext")]
		public global::ElnoNix.Json.JsonValue ReportingContext {
			// Follows the same ownership rules as Data and Campaigns: the getter's wrapper owns
			// the local reference, and the setter deletes its own.
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (_members.InstanceFields.GetObjectValue ("reportingContext.Lcom/elnonix/json/JsonValue;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("reportingContext.Lcom/elnonix/json/JsonValue;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='scheduleEnd']"
		[Register ("scheduleEnd")]
		public long ScheduleEnd {
			// ScheduleStart and ScheduleEnd are plain long fields. This class never compares them,
			// so an end before the start is stored as given.
			get { return _members.InstanceFields.GetInt64Value ("scheduleEnd.J", this); }
			set { _members.InstanceFields.SetValue ("scheduleEnd.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='scheduleId']"
		[Register ("scheduleId")]
		public string ScheduleId {
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("scheduleId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("scheduleId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='scheduleStart']"
		[Register ("scheduleStart")]
		public long ScheduleStart {
			get { return _members.InstanceFields.GetInt64Value ("scheduleStart.J", this); }
			set { _members.InstanceFields.SetValue ("scheduleStart.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='scheduleType']"
		[Register ("scheduleType")]
		public string ScheduleType {
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("scheduleType.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("scheduleType.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='screens']"
		[Register ("screens")]
		public global::System.Collections.IList Screens {
			// Same list handling as FrequencyConstraintIds, through a separate java.util.List
			// field.
			get { return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("screens.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("screens.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='seconds']"
		[Register ("seconds")]
		public long Seconds {
			// A 64-bit long with no unit conversion applied on either side of the JNI boundary.
			get { return _members.InstanceFields.GetInt64Value ("seconds.J", this); }
			set { _members.InstanceFields.SetValue ("seconds.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='triggerContext']"
		[Register ("triggerContext")]
		public global::ElnoNix.Automation.TriggerContext TriggerContext {
			// This field has its own Java type, com/elnonix/automation/TriggerContext, which is
			// separate from the storage package.
			get { return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.TriggerContext> (_members.InstanceFields.GetObjectValue ("triggerContext.Lcom/elnonix/automation/TriggerContext;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// The local reference for the TriggerContext value is deleted in the finally block
				// below, as in the other object setters.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("triggerContext.Lcom/elnonix/automation/TriggerContext;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/field[@name='triggeredTime']"
		[Register ("triggeredTime")]
		public long TriggeredTime {
			// Same long pattern as the other time-like fields; the Java value passes through
			// unchanged.
			get { return _members.InstanceFields.GetInt64Value ("triggeredTime.J", this); }
			set { _members.InstanceFields.SetValue ("triggeredTime.J", this, value); }
		}

		/// <summary>
		/// Internal access to the JNI class handle. It returns the same handle as ThresholdClass,
		/// since both come from the peer type of _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Static and shared by every instance. It holds the Java class name used for each field
		/// lookup and for the constructor, so that string must be the slash-separated JNI name of
		/// the Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/storage/ScheduleEntity", typeof (ScheduleEntity));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The Java.Lang.Object base uses this to reach the same member table that the
			// properties use.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base class which Java class and which
			// managed type this binding was made for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped, for example by GetObject. The transfer
		/// argument says how this wrapper treats the passed reference.
		/// </summary>
		protected ScheduleEntity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.automation.storage']/class[@name='ScheduleEntity']/constructor[@name='ScheduleEntity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScheduleEntity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is activating this managed peer for a Java
			// object that exists. Returning early keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed, so a managed subclass gets its own Java type allocated
				// rather than ScheduleEntity's. The "()V" signature selects the Java no-argument
				// constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be set before FinishCreateInstance, because that call receives
				// this and runs the Java constructor on the object it refers to.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
