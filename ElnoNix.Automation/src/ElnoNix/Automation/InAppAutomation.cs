/*
 * Exposes the Java class com/elnonix/automation/InAppAutomation to C# and lets Java call back into
 * managed subclasses. Every managed member builds a "name.signature" id, packs its arguments as
 * JNI values and asks the shared member table _members to invoke the Java method, then wraps any
 * returned Java object. For each overridable member, a static n_ method and a lazily cached
 * delegate form the reverse path: Java calls the delegate, which finds the managed peer and calls
 * the virtual member. Strings and lists are turned into local JNI references that each method
 * deletes in its finally block, and object arguments are kept alive until the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Automation {

	/// <summary>
	/// DoNotGenerateAcw tells the Android tooling not to emit a Java callable wrapper for this
	/// type, because the named Java class already exists; managed subclasses still get their own
	/// wrappers.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/automation/InAppAutomation", DoNotGenerateAcw=true)]
	public class InAppAutomation : global::ElnoNix.AirshipComponent, global::ElnoNix.Iam.IInAppAutomationScheduler {
		/// <summary>
		/// One member table per class, keyed by the Java class name; every instance and static call
		/// below resolves its Java method through it using the "name.signature" id strings, so the
		/// lookup cost is shared by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/InAppAutomation", typeof (InAppAutomation));

		/// <summary>
		/// The raw JNI handle of the Java class object, taken from the member table; marked new so
		/// it hides the class_ref of the base component type.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own member table makes inherited Java.Interop plumbing resolve
		/// methods against com/elnonix/automation/InAppAutomation rather than the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which class and managed type these
		/// bindings belong to. When the instance's managed type differs from ThresholdType, as with
		/// a managed subclass, the member table calls the Java method non-virtually, so a subclass
		/// override that calls base reaches the Java code instead of looping back through its own
		/// n_ callback.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass above; the managed type recorded in the member table for this
		/// Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example one returned
		/// by Shared or passed into an n_ callback; transfer says whether the wrapper takes over
		/// the given reference.
		/// </summary>
		protected InAppAutomation (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Creates a new Java InAppAutomation and binds it to this managed object. Any argument may
		/// be null; it then reaches the Java constructor as a Java null, and whether that is
		/// accepted is up to the Java side.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/config/AirshipRuntimeConfig;Lcom/elnonix/PrivacyManager;Lcom/elnonix/analytics/Analytics;Lcom/elnonix/remotedata/RemoteData;Lcom/elnonix/channel/AirshipChannel;Lcom/elnonix/experiment/ExperimentManager;Lcom/elnonix/audience/DeviceInfoProvider;Lcom/elnonix/meteredusage/AirshipMeteredUsage;Lcom/elnonix/contacts/Contact;Lcom/elnonix/deferred/DeferredResolver;Lcom/elnonix/locale/LocaleManager;)V", "")]
		public unsafe InAppAutomation (global::Android.Content.Context? context, global::ElnoNix.PreferenceDataStore? preferenceDataStore, global::Com.Elnonix.Config.AirshipRuntimeConfig? runtimeConfig, global::ElnoNix.PrivacyManager? privacyManager, global::ElnoNix.Analytics.AnalyticsClass? analytics, global::ElnoNix.RemoteData.RemoteData? remoteData, global::ElnoNix.Channel.AirshipChannel? airshipChannel, global::Com.Elnonix.Experiment.ExperimentManager? experimentManager, global::Com.Elnonix.Audience.IDeviceInfoProvider? infoProvider, global::Com.Elnonix.Meteredusage.AirshipMeteredUsage? meteredUsage, global::Com.Elnonix.Contacts.Contact? contact, global::Com.Elnonix.Deferred.DeferredResolver? deferredResolver, global::ElnoNix.Locale.LocaleManager? localeManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI constructor signature; its 13 parameter types must stay in the same order as the
			// __args slots filled below.
			const string __id = "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/config/AirshipRuntimeConfig;Lcom/elnonix/PrivacyManager;Lcom/elnonix/analytics/Analytics;Lcom/elnonix/remotedata/RemoteData;Lcom/elnonix/channel/AirshipChannel;Lcom/elnonix/experiment/ExperimentManager;Lcom/elnonix/audience/DeviceInfoProvider;Lcom/elnonix/meteredusage/AirshipMeteredUsage;Lcom/elnonix/contacts/Contact;Lcom/elnonix/deferred/DeferredResolver;Lcom/elnonix/locale/LocaleManager;)V";

			// A non-zero handle here means this managed object is being created as the peer of a
			// Java object that already exists, so no second Java object may be allocated.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The try/finally exists only so the KeepAlive calls run even when the Java
			// constructor throws.
			try {
				// Thirteen slots, one per constructor parameter, allocated on the stack so the
				// call needs no heap array.
				var __args = stackalloc JniArgumentValue [13];
				// Each slot holds the wrapped object's JNI handle, or IntPtr.Zero for null; for
				// example, a null contact leaves slot 10 as IntPtr.Zero and Java receives null for
				// its eleventh parameter.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((preferenceDataStore == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preferenceDataStore).Handle);
				__args [2] = new JniArgumentValue ((runtimeConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) runtimeConfig).Handle);
				__args [3] = new JniArgumentValue ((privacyManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) privacyManager).Handle);
				__args [4] = new JniArgumentValue ((analytics == null) ? IntPtr.Zero : ((global::Java.Lang.Object) analytics).Handle);
				__args [5] = new JniArgumentValue ((remoteData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) remoteData).Handle);
				__args [6] = new JniArgumentValue ((airshipChannel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) airshipChannel).Handle);
				__args [7] = new JniArgumentValue ((experimentManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) experimentManager).Handle);
				__args [8] = new JniArgumentValue ((infoProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) infoProvider).Handle);
				__args [9] = new JniArgumentValue ((meteredUsage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) meteredUsage).Handle);
				__args [10] = new JniArgumentValue ((contact == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contact).Handle);
				__args [11] = new JniArgumentValue ((deferredResolver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deferredResolver).Handle);
				__args [12] = new JniArgumentValue ((localeManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) localeManager).Handle);
				// Allocates the Java object for this object's actual runtime type, so a managed
				// subclass gets an instance of its own Java wrapper class rather than of the base
				// class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this wrapper before the Java constructor runs, so
				// callbacks made from inside that constructor can already find this managed peer;
				// TransferLocalRef hands the local reference to the wrapper to manage.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same arguments on the object allocated above.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps each managed argument reachable until the native call has finished with
				// its handle; without this, a wrapper could be collected and its Java reference
				// released while Java is still using it.
				GC.KeepAlive (context);
				GC.KeepAlive (preferenceDataStore);
				GC.KeepAlive (runtimeConfig);
				GC.KeepAlive (privacyManager);
				GC.KeepAlive (analytics);
				GC.KeepAlive (remoteData);
				GC.KeepAlive (airshipChannel);
				GC.KeepAlive (experimentManager);
				GC.KeepAlive (infoProvider);
				GC.KeepAlive (meteredUsage);
				GC.KeepAlive (contact);
				GC.KeepAlive (deferredResolver);
				GC.KeepAlive (localeManager);
			}
		}

		/// <summary>
		/// Cached callback delegate for getActionSchedules, created on first use and then reused
		/// for every later registration.
		/// </summary>
		static Delegate? cb_getActionSchedules;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the Register attribute on ActionSchedules; the runtime calls it
		/// when a managed subclass overrides that property, so Java's getActionSchedules can be
		/// routed to managed code.
		/// </summary>
		static Delegate GetGetActionSchedulesHandler ()
		{
			// Lazy creation; the wrapper from JNINativeWrapper lets managed exceptions be handled
			// at the JNI boundary instead of crossing into Java as an uncaught managed exception.
			if (cb_getActionSchedules == null)
				cb_getActionSchedules = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActionSchedules);
			return cb_getActionSchedules;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer without taking over Java's reference,
		/// reads the virtual property, and returns a fresh local reference that Java becomes
		/// responsible for.
		/// </summary>
		static IntPtr n_GetActionSchedules (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference, so the managed wrapper keeps its
			// own reference independently.
			return JNIEnv.ToLocalJniHandle (__this.ActionSchedules);
		}
#pragma warning restore 0169

		/// <summary>
		/// Result of the Java getActionSchedules call, returned as a PendingResult wrapper; the
		/// value it eventually carries is decided by the Java side.
		/// </summary>
		public virtual unsafe PendingResult ActionSchedules {
			[Register ("getActionSchedules", "()Lcom/elnonix/PendingResult;", "GetGetActionSchedulesHandler")]
			get {
				const string __id = "getActionSchedules.()Lcom/elnonix/PendingResult;";

				// No arguments, so null is passed in place of an argument array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the wrapper own the returned local reference. The
				// trailing ! only silences the nullable warning and adds no null check.
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached callback delegate for isEnabled, kept separate from the setter's delegate because
		/// the two JNI methods have different signatures.
		/// </summary>
		static Delegate? cb_isEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Marked obsolete together with the Enabled property it serves, so referring to the
		/// deprecated member here causes no warning.
		/// </summary>
		[Obsolete]
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnabled);
			return cb_isEnabled;
		}

		/// <summary>
		/// Java-to-managed path for isEnabled; forwards to the possibly overridden Enabled getter
		/// of the peer.
		/// </summary>
		[Obsolete]
		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Enabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for setEnabled(boolean); the _Z suffix follows the JNI type
		/// code of its single boolean parameter.
		/// </summary>
		static Delegate? cb_setEnabled_Z;
#pragma warning disable 0169
		[Obsolete]
		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

		[Obsolete]
		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the virtual property lets a managed override of the setter run
			// when Java calls setEnabled.
			__this.Enabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath property reference: path="/api/package[@name='com.elnonix.automation']/class[@name='InAppAutomation']/property[@name='enabled']"
		[Obsolete ("deprecated")]
		public virtual unsafe bool Enabled {
			// Reads through JNI on every access; nothing is cached on the managed side, so the
			// value always reflects the Java object's current state.
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				const string __id = "isEnabled.()Z";

				// The boolean comes back directly as the call's result, so no reference needs
				// wrapping or releasing.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Setter maps to Java setEnabled(boolean); the property is deprecated on both sides.
			[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler")]
			set {
				const string __id = "setEnabled.(Z)V";

				// A single-slot argument array holding the boolean by value; no reference is
				// created, so nothing needs releasing in a finally block.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for getInAppMessageManager.
		/// </summary>
		static Delegate? cb_getInAppMessageManager;
#pragma warning disable 0169
		static Delegate GetGetInAppMessageManagerHandler ()
		{
			if (cb_getInAppMessageManager == null)
				cb_getInAppMessageManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInAppMessageManager);
			return cb_getInAppMessageManager;
		}

		/// <summary>
		/// Java-to-managed path for getInAppMessageManager; returns a new local reference to the
		/// object the managed property yields.
		/// </summary>
		static IntPtr n_GetInAppMessageManager (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.InAppMessageManager);
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps the InAppMessageManager object that the Java getter returns; the managed side
		/// stores no copy of it.
		/// </summary>
		public virtual unsafe global::ElnoNix.Iam.InAppMessageManager InAppMessageManager {
			[Register ("getInAppMessageManager", "()Lcom/elnonix/iam/InAppMessageManager;", "GetGetInAppMessageManagerHandler")]
			get {
				const string __id = "getInAppMessageManager.()Lcom/elnonix/iam/InAppMessageManager;";

				// Virtual Java call with no arguments; TransferLocalRef on the next line gives the
				// result's local reference to the wrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessageManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached callback delegate for getMessageSchedules.
		/// </summary>
		static Delegate? cb_getMessageSchedules;
#pragma warning disable 0169
		static Delegate GetGetMessageSchedulesHandler ()
		{
			if (cb_getMessageSchedules == null)
				cb_getMessageSchedules = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessageSchedules);
			return cb_getMessageSchedules;
		}

		/// <summary>
		/// Java-to-managed path for getMessageSchedules, same shape as the other argument-free
		/// object getters.
		/// </summary>
		static IntPtr n_GetMessageSchedules (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MessageSchedules);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java getMessageSchedules, returned as a PendingResult wrapper.
		/// </summary>
		public virtual unsafe PendingResult MessageSchedules {
			[Register ("getMessageSchedules", "()Lcom/elnonix/PendingResult;", "GetGetMessageSchedulesHandler")]
			get {
				const string __id = "getMessageSchedules.()Lcom/elnonix/PendingResult;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached callback delegate for isPaused.
		/// </summary>
		static Delegate? cb_isPaused;
#pragma warning disable 0169
		static Delegate GetIsPausedHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPaused);
			return cb_isPaused;
		}

		/// <summary>
		/// Java-to-managed path for isPaused; forwards to the virtual Paused getter of the peer.
		/// </summary>
		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Paused;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for setPaused(boolean).
		/// </summary>
		static Delegate? cb_setPaused_Z;
#pragma warning disable 0169
		static Delegate GetSetPaused_ZHandler ()
		{
			if (cb_setPaused_Z == null)
				cb_setPaused_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPaused_Z);
			return cb_setPaused_Z;
		}

		/// <summary>
		/// Java-to-managed path for setPaused; the boolean arrives by value and is assigned through
		/// the virtual property.
		/// </summary>
		static void n_SetPaused_Z (IntPtr jnienv, IntPtr native__this, bool paused)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Paused = paused;
		}
#pragma warning restore 0169

		// Metadata.xml XPath property reference: path="/api/package[@name='com.elnonix.automation']/class[@name='InAppAutomation']/property[@name='paused']"
		public virtual unsafe bool Paused {
			// Unlike Enabled, Paused carries no obsolete marker; it reads the Java isPaused value
			// on each access.
			[Register ("isPaused", "()Z", "GetIsPausedHandler")]
			get {
				const string __id = "isPaused.()Z";

				// Returns the Java boolean unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Maps to Java setPaused(boolean); the flag is passed by value in one argument slot.
			[Register ("setPaused", "(Z)V", "GetSetPaused_ZHandler")]
			set {
				const string __id = "setPaused.(Z)V";

				// Same single-slot pattern as the Enabled setter; no references to release
				// afterwards.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for getSchedules.
		/// </summary>
		static Delegate? cb_getSchedules;
#pragma warning disable 0169
		static Delegate GetGetSchedulesHandler ()
		{
			if (cb_getSchedules == null)
				cb_getSchedules = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSchedules);
			return cb_getSchedules;
		}

		/// <summary>
		/// Java-to-managed path for getSchedules.
		/// </summary>
		static IntPtr n_GetSchedules (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Schedules);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java getSchedules, returned as a PendingResult wrapper.
		/// </summary>
		public virtual unsafe PendingResult Schedules {
			[Register ("getSchedules", "()Lcom/elnonix/PendingResult;", "GetGetSchedulesHandler")]
			get {
				const string __id = "getSchedules.()Lcom/elnonix/PendingResult;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached callback delegate for cancelSchedule(String).
		/// </summary>
		static Delegate? cb_cancelSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_cancelSchedule_Ljava_lang_String_ == null)
				cb_cancelSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CancelSchedule_Ljava_lang_String_);
			return cb_cancelSchedule_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for cancelSchedule: the Java string is copied into a managed string
		/// without releasing Java's reference, then passed to the virtual CancelSchedule.
		/// </summary>
		static IntPtr n_CancelSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CancelSchedule (scheduleId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java cancelSchedule with the given id. The id must become a Java string first, and
		/// that temporary local reference is deleted once the call returns.
		/// </summary>
		[Register ("cancelSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetCancelSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult CancelSchedule (string? scheduleId)
		{
			const string __id = "cancelSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Creates a local Java string reference that this method owns and must release.
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleting the local reference here matters when these methods are called many
				// times from a native thread with no enclosing Java frame, where local references
				// would otherwise build up until the thread detaches.
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Cached callback delegate for cancelScheduleGroup(String).
		/// </summary>
		static Delegate? cb_cancelScheduleGroup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelScheduleGroup_Ljava_lang_String_Handler ()
		{
			if (cb_cancelScheduleGroup_Ljava_lang_String_ == null)
				cb_cancelScheduleGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CancelScheduleGroup_Ljava_lang_String_);
			return cb_cancelScheduleGroup_Ljava_lang_String_;
		}

		static IntPtr n_CancelScheduleGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_group)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? group = JNIEnv.GetString (native_group, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CancelScheduleGroup (group));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java cancelScheduleGroup with a group name; same string conversion and cleanup as
		/// CancelSchedule.
		/// </summary>
		[Register ("cancelScheduleGroup", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetCancelScheduleGroup_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult CancelScheduleGroup (string? group)
		{
			const string __id = "cancelScheduleGroup.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Local Java string for the group name, released in the finally block below.
			IntPtr native_group = JNIEnv.NewString (group);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_group);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
			}
		}

		/// <summary>
		/// Cached callback delegate for cancelSchedules(String).
		/// </summary>
		static Delegate? cb_cancelSchedules_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelSchedules_Ljava_lang_String_Handler ()
		{
			if (cb_cancelSchedules_Ljava_lang_String_ == null)
				cb_cancelSchedules_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CancelSchedules_Ljava_lang_String_);
			return cb_cancelSchedules_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for cancelSchedules; the type string is converted and passed to the
		/// virtual CancelSchedules.
		/// </summary>
		static IntPtr n_CancelSchedules_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string type = JNIEnv.GetString (native_type, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CancelSchedules (type));
		}
#pragma warning restore 0169

		/// <summary>
		/// StringDef records that the type is meant to be one of the Schedule constants
		/// TypeInAppMessage, TypeAction or TypeDeferred; the attribute only documents this, and the
		/// value is passed on unchanged.
		/// </summary>
		[Register ("cancelSchedules", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetCancelSchedules_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult CancelSchedules ([global::Android.Runtime.StringDef (Type = "ElnoNix.Automation.Schedule", Fields = new string [] { "TypeInAppMessage", "TypeAction", "TypeDeferred" })]string? type)
		{
			const string __id = "cancelSchedules.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Local Java string for the schedule type, released in the finally block.
			IntPtr native_type = JNIEnv.NewString (type);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_type);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_type);
			}
		}

		/// <summary>
		/// Cached callback delegate for editSchedule(String, ScheduleEdits).
		/// </summary>
		static Delegate? cb_editSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_;
#pragma warning disable 0169
		static Delegate GetEditSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_Handler ()
		{
			if (cb_editSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_ == null)
				cb_editSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_EditSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_);
			return cb_editSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_;
		}

		/// <summary>
		/// Java-to-managed path for editSchedule: converts the id to a managed string and looks up
		/// or creates the managed wrapper for the edits object, neither step taking over Java's
		/// references.
		/// </summary>
		static IntPtr n_EditSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId, IntPtr native_edits)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			// Wrapping with DoNotTransfer leaves Java's reference to the edits object untouched.
			global::ElnoNix.Automation.ScheduleEdits? edits = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.ScheduleEdits> (native_edits, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EditSchedule (scheduleId, edits));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java editSchedule with a schedule id and an edits object. Only the id needs a new
		/// Java reference; the edits wrapper already has one.
		/// </summary>
		[Register ("editSchedule", "(Ljava/lang/String;Lcom/elnonix/automation/ScheduleEdits;)Lcom/elnonix/PendingResult;", "GetEditSchedule_Ljava_lang_String_Lcom_elnonix_automation_ScheduleEdits_Handler")]
		public virtual unsafe PendingResult EditSchedule (string? scheduleId, global::ElnoNix.Automation.ScheduleEdits? edits)
		{
			const string __id = "editSchedule.(Ljava/lang/String;Lcom/elnonix/automation/ScheduleEdits;)Lcom/elnonix/PendingResult;";
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_scheduleId);
				// Passes the edits wrapper's existing handle; a null edits object goes over as a
				// Java null.
				__args [1] = new JniArgumentValue (edits);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_scheduleId);
				// Keeps the edits wrapper alive until the call is done, because only its raw
				// handle was placed in the argument slot.
				GC.KeepAlive (edits);
			}
		}

		/// <summary>
		/// Cached callback delegate for getActionSchedule(String).
		/// </summary>
		static Delegate? cb_getActionSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetActionSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_getActionSchedule_Ljava_lang_String_ == null)
				cb_getActionSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetActionSchedule_Ljava_lang_String_);
			return cb_getActionSchedule_Ljava_lang_String_;
		}

		static IntPtr n_GetActionSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetActionSchedule (scheduleId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getActionSchedule for one schedule id and wraps the returned PendingResult;
		/// the id string is released afterwards.
		/// </summary>
		[Register ("getActionSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetActionSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetActionSchedule (string? scheduleId)
		{
			const string __id = "getActionSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Cached callback delegate for getActionScheduleGroup(String).
		/// </summary>
		static Delegate? cb_getActionScheduleGroup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetActionScheduleGroup_Ljava_lang_String_Handler ()
		{
			if (cb_getActionScheduleGroup_Ljava_lang_String_ == null)
				cb_getActionScheduleGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetActionScheduleGroup_Ljava_lang_String_);
			return cb_getActionScheduleGroup_Ljava_lang_String_;
		}

		static IntPtr n_GetActionScheduleGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_group)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? group = JNIEnv.GetString (native_group, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetActionScheduleGroup (group));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getActionScheduleGroup for a group name, with the same string handling as the
		/// other single-string calls.
		/// </summary>
		[Register ("getActionScheduleGroup", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetActionScheduleGroup_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetActionScheduleGroup (string? group)
		{
			const string __id = "getActionScheduleGroup.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_group = JNIEnv.NewString (group);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_group);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
			}
		}

		/// <summary>
		/// Cached callback delegate for getDeferredMessageSchedule(String).
		/// </summary>
		static Delegate? cb_getDeferredMessageSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetDeferredMessageSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_getDeferredMessageSchedule_Ljava_lang_String_ == null)
				cb_getDeferredMessageSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetDeferredMessageSchedule_Ljava_lang_String_);
			return cb_getDeferredMessageSchedule_Ljava_lang_String_;
		}

		static IntPtr n_GetDeferredMessageSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetDeferredMessageSchedule (scheduleId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getDeferredMessageSchedule for one schedule id and wraps the returned
		/// PendingResult.
		/// </summary>
		[Register ("getDeferredMessageSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetDeferredMessageSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetDeferredMessageSchedule (string? scheduleId)
		{
			const string __id = "getDeferredMessageSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Cached callback delegate for getMessageSchedule(String).
		/// </summary>
		static Delegate? cb_getMessageSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetMessageSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_getMessageSchedule_Ljava_lang_String_ == null)
				cb_getMessageSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetMessageSchedule_Ljava_lang_String_);
			return cb_getMessageSchedule_Ljava_lang_String_;
		}

		static IntPtr n_GetMessageSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMessageSchedule (scheduleId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getMessageSchedule for one schedule id; the temporary id string is released
		/// in the finally block.
		/// </summary>
		[Register ("getMessageSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetMessageSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetMessageSchedule (string? scheduleId)
		{
			const string __id = "getMessageSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Cached callback delegate for getMessageScheduleGroup(String).
		/// </summary>
		static Delegate? cb_getMessageScheduleGroup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetMessageScheduleGroup_Ljava_lang_String_Handler ()
		{
			if (cb_getMessageScheduleGroup_Ljava_lang_String_ == null)
				cb_getMessageScheduleGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetMessageScheduleGroup_Ljava_lang_String_);
			return cb_getMessageScheduleGroup_Ljava_lang_String_;
		}

		static IntPtr n_GetMessageScheduleGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_group)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? group = JNIEnv.GetString (native_group, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMessageScheduleGroup (group));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getMessageScheduleGroup for a group name and wraps the returned
		/// PendingResult.
		/// </summary>
		[Register ("getMessageScheduleGroup", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetMessageScheduleGroup_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetMessageScheduleGroup (string? group)
		{
			const string __id = "getMessageScheduleGroup.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_group = JNIEnv.NewString (group);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_group);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
			}
		}

		/// <summary>
		/// Cached callback delegate for getSchedule(String).
		/// </summary>
		static Delegate? cb_getSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_getSchedule_Ljava_lang_String_ == null)
				cb_getSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetSchedule_Ljava_lang_String_);
			return cb_getSchedule_Ljava_lang_String_;
		}

		static IntPtr n_GetSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetSchedule (scheduleId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getSchedule for one schedule id, with no filter on schedule type in the call
		/// itself.
		/// </summary>
		[Register ("getSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe PendingResult GetSchedule (string? scheduleId)
		{
			const string __id = "getSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Cached callback delegate for onAirshipReady(UAirship).
		/// </summary>
		static Delegate? cb_onAirshipReady_Lcom_elnonix_UAirship_;
#pragma warning disable 0169
		static Delegate GetOnAirshipReady_Lcom_elnonix_UAirship_Handler ()
		{
			if (cb_onAirshipReady_Lcom_elnonix_UAirship_ == null)
				cb_onAirshipReady_Lcom_elnonix_UAirship_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAirshipReady_Lcom_elnonix_UAirship_);
			return cb_onAirshipReady_Lcom_elnonix_UAirship_;
		}

		/// <summary>
		/// Java-to-managed path for onAirshipReady: wraps the incoming UAirship without taking over
		/// Java's reference and calls the virtual OnAirshipReady, so a managed subclass can take
		/// part.
		/// </summary>
		static void n_OnAirshipReady_Lcom_elnonix_UAirship_ (IntPtr jnienv, IntPtr native__this, IntPtr native_airship)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// May be null if Java passed null; the value is forwarded as is.
			global::ElnoNix.UAirship? airship = global::Java.Lang.Object.GetObject<global::ElnoNix.UAirship> (native_airship, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnAirshipReady (airship);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java onAirshipReady. As a virtual member, a managed override that calls base
		/// reaches the Java method through the ThresholdType check instead of calling itself again.
		/// </summary>
		[Register ("onAirshipReady", "(Lcom/elnonix/UAirship;)V", "GetOnAirshipReady_Lcom_elnonix_UAirship_Handler")]
		public virtual unsafe void OnAirshipReady (global::ElnoNix.UAirship? airship)
		{
			const string __id = "onAirshipReady.(Lcom/elnonix/UAirship;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (airship);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the airship wrapper alive until Java has returned, since only its handle
				// was passed.
				GC.KeepAlive (airship);
			}
		}

		/// <summary>
		/// Cached callback delegate for the schedule(Schedule) overload; the long name keeps it
		/// apart from the list overload.
		/// </summary>
		static Delegate? cb_schedule_Lcom_elnonix_automation_Schedule_;
#pragma warning disable 0169
		static Delegate GetSchedule_Lcom_elnonix_automation_Schedule_Handler ()
		{
			if (cb_schedule_Lcom_elnonix_automation_Schedule_ == null)
				cb_schedule_Lcom_elnonix_automation_Schedule_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Schedule_Lcom_elnonix_automation_Schedule_);
			return cb_schedule_Lcom_elnonix_automation_Schedule_;
		}

		/// <summary>
		/// Java-to-managed path for schedule(Schedule); wraps the single schedule and calls the
		/// matching managed overload.
		/// </summary>
		static IntPtr n_Schedule_Lcom_elnonix_automation_Schedule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_schedule)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Automation.Schedule? schedule = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Schedule> (native_schedule, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Schedule (schedule));
		}
#pragma warning restore 0169

		/// <summary>
		/// Submits one Schedule to Java schedule(Schedule) and wraps the returned PendingResult.
		/// </summary>
		[Register ("schedule", "(Lcom/elnonix/automation/Schedule;)Lcom/elnonix/PendingResult;", "GetSchedule_Lcom_elnonix_automation_Schedule_Handler")]
		public virtual unsafe PendingResult Schedule (global::ElnoNix.Automation.Schedule? schedule)
		{
			const string __id = "schedule.(Lcom/elnonix/automation/Schedule;)Lcom/elnonix/PendingResult;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (schedule);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the schedule wrapper alive until the call has returned, since only its
				// handle was passed.
				GC.KeepAlive (schedule);
			}
		}

		/// <summary>
		/// Cached callback delegate for the schedule(List) overload.
		/// </summary>
		static Delegate? cb_schedule_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSchedule_Ljava_util_List_Handler ()
		{
			if (cb_schedule_Ljava_util_List_ == null)
				cb_schedule_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Schedule_Ljava_util_List_);
			return cb_schedule_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed path for schedule(List): wraps the incoming java.util.List as a managed
		/// IList view without taking over Java's reference.
		/// </summary>
		static IntPtr n_Schedule_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_schedules)
		{
			global::ElnoNix.Automation.InAppAutomation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// FromJniHandle gives a list backed by the Java list, so elements are read through JNI
			// as they are accessed.
			global::System.Collections.Generic.IList<global::ElnoNix.Automation.Schedule>? schedules = global::Android.Runtime.JavaList<global::ElnoNix.Automation.Schedule>.FromJniHandle (native_schedules, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Schedule (schedules));
		}
#pragma warning restore 0169

		/// <summary>
		/// Submits several schedules in one Java schedule(List) call. The managed list first
		/// becomes a Java list reference, which is released afterwards.
		/// </summary>
		[Register ("schedule", "(Ljava/util/List;)Lcom/elnonix/PendingResult;", "GetSchedule_Ljava_util_List_Handler")]
		public virtual unsafe PendingResult Schedule (global::System.Collections.Generic.IList<global::ElnoNix.Automation.Schedule>? schedules)
		{
			const string __id = "schedule.(Ljava/util/List;)Lcom/elnonix/PendingResult;";
			// Produces a local reference to a Java list holding the given schedules, which this
			// method owns.
			IntPtr native_schedules = global::Android.Runtime.JavaList<global::ElnoNix.Automation.Schedule>.ToLocalJniHandle (schedules);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_schedules);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Releases the list's local reference; the Java side keeps whatever references it
				// took during the call.
				JNIEnv.DeleteLocalRef (native_schedules);
				// Keeps the managed list, and with it the element wrappers, reachable until the
				// native call has finished.
				GC.KeepAlive (schedules);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='InAppAutomation']/method[@name='shared' and count(parameter)=0]"
		[Register ("shared", "()Lcom/elnonix/automation/InAppAutomation;", "")]
		public static unsafe global::ElnoNix.Automation.InAppAutomation Shared ()
		{
			// Static method id; it is resolved through StaticMethods, so no instance or argument
			// array is involved.
			const string __id = "shared.()Lcom/elnonix/automation/InAppAutomation;";

			// Calls the Java static shared() method on the class, with null in place of arguments.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the returned Java instance, reusing a managed peer if one is already
			// registered for it; the ! adds no null check.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.InAppAutomation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

	}
}
