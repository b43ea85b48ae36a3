/*
 * Exposes Java trigger builders to managed code through JNI. The outer Triggers type offers ten
 * static factories that call Java static methods and wrap each returned Java builder in one of
 * seven nested managed builder classes. Each builder forwards its setters and Build to its Java
 * object by method name and JNI signature, then wraps the Java result again, so calls can chain
 * until Build yields a Trigger wrapper. Every class keeps one static JniPeerMembers table that
 * resolves and caches its Java class and method IDs. For Java code that calls a managed subclass,
 * each virtual member also has a lazily cached delegate and a static n_ callback that finds the
 * managed peer and runs its override.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Automation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']"
	[global::Android.Runtime.Register ("com/elnonix/automation/Triggers", DoNotGenerateAcw=true)]
	public class Triggers : global::Java.Lang.Object {

		/// <summary>
		/// Lookup table for the Java class com/elnonix/automation/Triggers, shared by every member
		/// of this class. The constructor and all static factories below resolve their method IDs
		/// through it, so this JNI class name must match the Java class exactly, or member lookups
		/// fail at the first call.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers", typeof (Triggers));

		/// <summary>
		/// Hides the inherited class_ref with the JNI class handle of Triggers itself. The handle
		/// comes from the same peer table, so the Java class is looked up once and then reused.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the inherited Java.Lang.Object code, so its member lookups go
		/// against the Triggers Java class and not the base java.lang.Object class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this class handle, and ThresholdType below, with the instance's
		/// actual type to tell this binding type apart from a managed subclass of it. Both values
		/// come from the peer table, so they always describe Triggers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass: the runtime type recorded in the peer table,
		/// which is typeof(Triggers) as passed in when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists. The runtime uses it when a Java reference of
		/// this type needs a managed peer. The transfer value states whether the wrapper takes over
		/// the JNI reference, makes its own copy, or leaves it with the caller.
		/// </summary>
		protected Triggers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/constructor[@name='Triggers' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Triggers () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A derived constructor or the runtime may already have bound a Java instance to this
			// peer before this body runs. Creating a second Java object here would replace that
			// handle and orphan the first, so construction stops early.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

			// The JNI signature of the Java constructor that takes no arguments and returns void.
			// The peer table caches the resolved constructor under this string.
			const string __id = "()V";
			// Passing the runtime type rather than typeof(Triggers) lets a managed subclass get an
			// instance of its own Java class. The Java object is only allocated at this step and
			// is not yet tied to this managed object.
			var __ret = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes over the returned local reference and binds it as this object's Handle. This
			// must happen before FinishCreateInstance, because that step works on the handle that
			// is now stored in this peer.
			SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction of the Java object using the same signature and no
			// constructor arguments, the null here.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newActiveSessionTriggerBuilder' and count(parameter)=0]"
		[Register ("newActiveSessionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$ActiveSessionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder NewActiveSessionTriggerBuilder ()
		{
			// The id is the Java method name followed by its JNI signature: "()" means no
			// parameters, and the part after it is the return type
			// Triggers$ActiveSessionTriggerBuilder. The peer table caches the resolved static
			// method ID under this whole string.
			const string __id = "newActiveSessionTriggerBuilder.()Lcom/elnonix/automation/Triggers$ActiveSessionTriggerBuilder;";
			// The argument pointer is null because the Java method takes no parameters.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// TransferLocalRef lets the wrapper take over the local reference returned by the call
			// and release it, so calling the factory many times does not build up local
			// references. A null Java result yields a null wrapper.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newAppInitTriggerBuilder' and count(parameter)=0]"
		[Register ("newAppInitTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewAppInitTriggerBuilder ()
		{
			// Follows the same steps as NewActiveSessionTriggerBuilder. The returned Java type is
			// Triggers$LifeCycleTriggerBuilder, which the background and foreground factories
			// below also return.
			const string __id = "newAppInitTriggerBuilder.()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newBackgroundTriggerBuilder' and count(parameter)=0]"
		[Register ("newBackgroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewBackgroundTriggerBuilder ()
		{
			// NewAppInitTriggerBuilder, NewForegroundTriggerBuilder and this method all return a
			// LifeCycleTriggerBuilder. Only the Java static method named in the id differs, so
			// whatever separates the three kinds of trigger is decided on the Java side.
			const string __id = "newBackgroundTriggerBuilder.()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newCustomEventTriggerBuilder' and count(parameter)=0]"
		[Register ("newCustomEventTriggerBuilder", "()Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder NewCustomEventTriggerBuilder ()
		{
			// Returns the one builder that has separate count and value goals plus an event name.
			// The signature has no parameters, so the event name has to be set later on the
			// builder.
			const string __id = "newCustomEventTriggerBuilder.()Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newEnterRegionTriggerBuilder' and count(parameter)=0]"
		[Register ("newEnterRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder NewEnterRegionTriggerBuilder ()
		{
			// NewEnterRegionTriggerBuilder and NewExitRegionTriggerBuilder both return a
			// RegionTriggerBuilder. Only the Java method name in this id distinguishes entering
			// from exiting, and the region id is supplied afterwards through SetRegionId.
			const string __id = "newEnterRegionTriggerBuilder.()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newExitRegionTriggerBuilder' and count(parameter)=0]"
		[Register ("newExitRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder NewExitRegionTriggerBuilder ()
		{
			// The exit counterpart of the method above. Copying the id from there without changing
			// the name would quietly build enter triggers, because the two signatures are
			// identical.
			const string __id = "newExitRegionTriggerBuilder.()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newFeatureFlagInteractedTriggerBuilder' and count(parameter)=0]"
		[Register ("newFeatureFlagInteractedTriggerBuilder", "()Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder NewFeatureFlagInteractedTriggerBuilder ()
		{
			// The Java method is called newFeatureFlagInteractedTriggerBuilder, but its result
			// type is the more general Triggers$FeatureFlagEventTriggerBuilder, which the managed
			// return type mirrors.
			const string __id = "newFeatureFlagInteractedTriggerBuilder.()Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newForegroundTriggerBuilder' and count(parameter)=0]"
		[Register ("newForegroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewForegroundTriggerBuilder ()
		{
			// The third factory that returns a LifeCycleTriggerBuilder, alongside the app-init and
			// background factories.
			const string __id = "newForegroundTriggerBuilder.()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newScreenTriggerBuilder' and count(parameter)=0]"
		[Register ("newScreenTriggerBuilder", "()Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder NewScreenTriggerBuilder ()
		{
			// Returns a ScreenTriggerBuilder. The screen name is not an argument here and must be
			// supplied with SetScreenName before Build.
			const string __id = "newScreenTriggerBuilder.()Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newVersionTriggerBuilder' and count(parameter)=1 and parameter[1][@type='com.elnonix.json.ValueMatcher']]"
		[Register ("newVersionTriggerBuilder", "(Lcom/elnonix/json/ValueMatcher;)Lcom/elnonix/automation/Triggers$VersionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.VersionTriggerBuilder NewVersionTriggerBuilder (global::ElnoNix.Json.ValueMatcher? versionMatcher)
		{
			// The only factory that takes an argument. The "(Lcom/elnonix/json/ValueMatcher;)"
			// part of the signature declares one object reference of that Java type, which
			// versionMatcher fills.
			const string __id = "newVersionTriggerBuilder.(Lcom/elnonix/json/ValueMatcher;)Lcom/elnonix/automation/Triggers$VersionTriggerBuilder;";
			// The try/finally makes sure GC.KeepAlive runs even if the Java call throws or the
			// wrapping fails.
			try {
				// One JNI argument slot allocated on the stack. It exists only for the duration of
				// this call, so the pointer must not be kept.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null matcher reaches Java as a null reference (IntPtr.Zero). Otherwise the
				// matcher's existing handle is passed directly, with no new JNI reference created
				// and therefore none to delete afterwards.
				__args [0] = new JniArgumentValue (versionMatcher == null ? IntPtr.Zero : ((global::Java.Lang.Object) versionMatcher).Handle);
				// Calls the Java static method with the single argument in __args. The returned
				// reference is a local reference owned by this thread.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the resulting VersionTriggerBuilder and lets the wrapper consume the local
				// reference, as the factories without parameters do.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.VersionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed matcher reachable until the Java call has returned. Without
				// this, the collector could finalize the wrapper after its handle was read into
				// __args[0] and release the very reference Java is still using.
				GC.KeepAlive (versionMatcher);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ActiveSessionTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$ActiveSessionTriggerBuilder", DoNotGenerateAcw=true)]
		public class ActiveSessionTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for the nested Java class. JNI names an inner class as Outer$Inner, so
			/// the string must stay in the Triggers$ActiveSessionTriggerBuilder form, or the class
			/// cannot be resolved.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$ActiveSessionTriggerBuilder", typeof (ActiveSessionTriggerBuilder));

			/// <summary>
			/// The JNI class handle for ActiveSessionTriggerBuilder. The new modifier hides the
			/// class_ref of the base class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the inherited object code this builder's table, so member lookups go against
			/// Triggers$ActiveSessionTriggerBuilder.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The Java class handle the runtime compares against to decide whether an instance is
			/// exactly this builder or a managed subclass of it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type recorded in this builder's peer table, which is the counterpart of
			/// ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor. There is no public one, so outside code gets instances from
			/// Triggers.NewActiveSessionTriggerBuilder or from SetGoal results, which the runtime
			/// wraps through this constructor.
			/// </summary>
			protected ActiveSessionTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Holds the delegate for Java-to-managed calls of build. It is created on first
			/// request and reused after that.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// This is the connector that the Register attribute on Build names. The runtime calls
			/// it when it registers native methods for a managed subclass of this builder.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				// The cast to the marshaler that takes (env, this) and returns a reference fixes
				// the native shape of the delegate to match n_Build.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs when Java calls build on an object whose managed peer is a subclass. It looks
			/// up that peer with DoNotTransfer, because the Java caller still owns native__this,
			/// and then calls Build virtually so the managed override runs.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// ToLocalJniHandle turns the managed Trigger into a fresh local reference that
				// Java receives as the return value. A null result becomes a null reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ActiveSessionTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// build takes no parameters and returns a com/elnonix/automation/Trigger, which is
				// wrapped as the managed Trigger type.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// InvokeVirtualObjectMethod makes an ordinary virtual Java call when this is
				// exactly the binding type, and a non-virtual call for a managed subclass. That
				// way an override calling base.Build reaches the Java implementation instead of
				// looping back through n_Build.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Trigger and takes over the local reference. A null Java
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Holds the delegate for Java calls of setGoal on managed subclasses. It starts null
			/// and is filled once by the handler below.
			/// </summary>
			static Delegate cb_setGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector named in the Register attribute on SetGoal. It returns the same cached
			/// delegate on every call after the first.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				// The (env, this, double) marshaler returning a reference matches the parameters
				// of n_SetGoal_D. A mismatched cast would break native registration of this
				// method.
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// The goal arrives as a plain JNI double, so it is passed on to SetGoal without
			/// conversion. Only the builder returned by SetGoal needs converting back to a JNI
			/// handle.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Looks up the peer without taking ownership of native__this, calls SetGoal
				// virtually, and hands the returned builder to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ActiveSessionTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$ActiveSessionTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder SetGoal (double goal)
			{
				// "(D)" is one double parameter, and the return type is this same builder class.
				// Returning the builder is what lets SetGoal chain with Build.
				const string __id = "setGoal.(D)Lcom/elnonix/automation/Triggers$ActiveSessionTriggerBuilder;";
				// A single stack slot is enough for the one double argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// JniArgumentValue holds the double by value, so no JNI reference is created and
				// there is nothing to release afterwards, unlike in the string setters of the
				// other builders.
				__args [0] = new JniArgumentValue (goal);
				// Dispatches the same way as Build: virtual for this exact type, non-virtual when
				// called from a managed subclass.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is wrapped again. If it points to a Java object that
				// already has a managed peer, GetObject returns that existing peer instead of a
				// new wrapper.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ActiveSessionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$CustomEventTriggerBuilder", DoNotGenerateAcw=true)]
		public class CustomEventTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$CustomEventTriggerBuilder. It is the only place that names
			/// this Java class, and every method below resolves through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$CustomEventTriggerBuilder", typeof (CustomEventTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the custom-event builder, hiding the base class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Tells the inherited Java.Lang.Object code to resolve against this builder's Java
			/// class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle used as the boundary between this binding type and managed
			/// subclasses during dispatch.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type stored in the table, the counterpart of ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps existing Java builders, such as those returned by
			/// Triggers.NewCustomEventTriggerBuilder or by any of the three setters of this class.
			/// </summary>
			protected CustomEventTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The cached delegate for Java calls of build, used only when a managed subclass is
			/// registered with Java.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// The connector named in the Register attribute on Build. It creates the delegate on
			/// first use and returns the same instance afterwards.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// The Java-to-managed entry for build. It finds the managed peer without taking over
			/// native__this and calls the virtual Build so that a subclass override runs.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// The resulting Trigger goes back to Java as a new local reference, or as null
				// when Build returns null.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// The same build signature as in the other builders. Only the peer table used, and
				// therefore the Java class the ID is resolved in, differs.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// The null argument pointer reflects that build has no parameters. Dispatch is
				// virtual for this exact type and non-virtual for a managed subclass.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the Java Trigger and releases the local reference that the call returned.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Holds the delegate for Java calls of setCountGoal, filled on first request by the
			/// handler below.
			/// </summary>
			static Delegate cb_setCountGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector named by the Register attribute on SetCountGoal. The double-taking
			/// marshaler cast matches n_SetCountGoal_D.
			/// </summary>
			static Delegate GetSetCountGoal_DHandler ()
			{
				if (cb_setCountGoal_D == null)
					cb_setCountGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetCountGoal_D);
				return cb_setCountGoal_D;
			}

			/// <summary>
			/// Receives the count goal as a raw double from Java and forwards it to the virtual
			/// SetCountGoal on the managed peer.
			/// </summary>
			static IntPtr n_SetCountGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Converts the returned builder into a local reference that the Java caller then
				// owns.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetCountGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setCountGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setCountGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetCountGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetCountGoal (double goal)
			{
				// setCountGoal and setValueGoal have the same "(D)" signature and return type.
				// Only the method name in the id tells them apart, so swapping the two strings
				// would silently call the other Java setter.
				const string __id = "setCountGoal.(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;";
				// One stack slot for the double goal.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so no cleanup is needed after the call.
				__args [0] = new JniArgumentValue (goal);
				// Calls setCountGoal on this Java object. A managed subclass gets a non-virtual
				// call, which avoids re-entering its own override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned custom-event builder so the caller can keep chaining setters.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Holds the delegate for Java calls of setEventName. The name encodes the String
			/// parameter type so it cannot clash with other overloads.
			/// </summary>
			static Delegate cb_setEventName_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetEventName. The cast uses the marshaler that takes (env, this,
			/// reference) and returns a reference, because the argument is a Java object rather
			/// than a primitive.
			/// </summary>
			static Delegate GetSetEventName_Ljava_lang_String_Handler ()
			{
				// The delegate is built only once. Later calls return the cached instance.
				if (cb_setEventName_Ljava_lang_String_ == null)
					cb_setEventName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetEventName_Ljava_lang_String_);
				return cb_setEventName_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java-to-managed entry for setEventName. Both references it receives, the object
			/// and the string, still belong to the Java caller.
			/// </summary>
			static IntPtr n_SetEventName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
			{
				// Looks up the managed peer without taking ownership of native__this. The
				// null-forgiving operator assumes the peer lookup succeeds.
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string and leaves its reference alone,
				// because DoNotTransfer keeps ownership with Java. A null jstring gives a null
				// eventName.
				string? eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual SetEventName, so a subclass override runs, and returns the
				// builder to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( __this.SetEventName (eventName));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setEventName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setEventName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetEventName_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetEventName (string? eventName)
			{
				// "(Ljava/lang/String;)" declares one java.lang.String parameter. The return type
				// is again the custom-event builder, so this setter can be chained.
				const string __id = "setEventName.(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;";
				// Creates a Java string as a local reference that this method owns. A null
				// eventName produces a null reference, so Java receives null.
				IntPtr native_eventName = JNIEnv.NewString (eventName);
				// The try/finally ensures the local string reference is released whether the call
				// returns or throws.
				try {
					// A single stack slot holds the string reference for the call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The argument is the JNI handle of the new Java string, not the managed
					// string itself.
					__args [0] = new JniArgumentValue (native_eventName);
					// Calls setEventName on the Java object, with the usual split between virtual
					// and non-virtual dispatch.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps the returned builder and takes over the local reference that the call
					// produced.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the string reference created above on every path. Each call would
					// otherwise hold that reference until the thread returns to Java, and a loop
					// of calls could exhaust the local reference table.
					JNIEnv.DeleteLocalRef (native_eventName);
				}
			}

			/// <summary>
			/// Holds the delegate for Java calls of setValueGoal on managed subclasses.
			/// </summary>
			static Delegate cb_setValueGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetValueGoal. It builds the double-taking delegate once and
			/// returns it on every later request.
			/// </summary>
			static Delegate GetSetValueGoal_DHandler ()
			{
				if (cb_setValueGoal_D == null)
					cb_setValueGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetValueGoal_D);
				return cb_setValueGoal_D;
			}

			/// <summary>
			/// Forwards the value goal from Java to the managed peer's virtual SetValueGoal.
			/// </summary>
			static IntPtr n_SetValueGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Converts the builder returned by the managed setter into a local reference for
				// Java.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetValueGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setValueGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setValueGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetValueGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetValueGoal (double goal)
			{
				// The id differs from SetCountGoal's only in the method name. The two goals travel
				// through identical JNI plumbing.
				const string __id = "setValueGoal.(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;";
				// One stack slot for the double argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so there is no reference to release.
				__args [0] = new JniArgumentValue (goal);
				// Calls setValueGoal on the Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Re-wraps the returned builder for chaining.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.FeatureFlagEventTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder", DoNotGenerateAcw=true)]
		public class FeatureFlagEventTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$FeatureFlagEventTriggerBuilder. This builder's members
			/// mirror CustomEventTriggerBuilder, with a flag name in place of the event name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder", typeof (FeatureFlagEventTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the feature-flag builder, taken from the table above.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs the inherited object code to this builder's peer table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle the runtime uses to separate this type from managed subclasses.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type recorded in the table, paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap Java instances returned from
			/// Triggers.NewFeatureFlagInteractedTriggerBuilder and from this class's setters.
			/// </summary>
			protected FeatureFlagEventTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate cache for Java calls of build on a managed subclass of this builder.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// Named in Build's Register attribute. It creates the build delegate once and returns
			/// it thereafter.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs when Java calls build on a subclassed peer. It finds the peer with
			/// DoNotTransfer and calls the virtual Build.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Returns the managed result to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.FeatureFlagEventTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// Uses the same build signature as every builder in this file. The Java class
				// comes from this builder's own _members.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// No arguments are passed. Dispatch is virtual unless this instance is a managed
				// subclass.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the Trigger and consumes the returned local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setCountGoal on this builder, separate from the custom-event
			/// builder's field of the same name.
			/// </summary>
			static Delegate cb_setCountGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetCountGoal. The cast matches the (env, this, double) shape of
			/// n_SetCountGoal_D.
			/// </summary>
			static Delegate GetSetCountGoal_DHandler ()
			{
				if (cb_setCountGoal_D == null)
					cb_setCountGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetCountGoal_D);
				return cb_setCountGoal_D;
			}

			/// <summary>
			/// Takes the count goal as a raw double and calls the managed peer's virtual
			/// SetCountGoal.
			/// </summary>
			static IntPtr n_SetCountGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Sends the returned builder back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetCountGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.FeatureFlagEventTriggerBuilder']/method[@name='setCountGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setCountGoal", "(D)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;", "GetSetCountGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder SetCountGoal (double goal)
			{
				// As with the custom-event builder, only the method name separates this id from
				// setValueGoal's.
				const string __id = "setCountGoal.(D)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;";
				// A stack slot for the single double.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value and needs no release.
				__args [0] = new JniArgumentValue (goal);
				// Calls setCountGoal on the Java feature-flag builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder so calls can continue.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setFeatureFlagName, whose name encodes the String parameter.
			/// </summary>
			static Delegate cb_setFeatureFlagName_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetFeatureFlagName, which uses the reference-taking marshaler
			/// because the argument is a Java string.
			/// </summary>
			static Delegate GetSetFeatureFlagName_Ljava_lang_String_Handler ()
			{
				// Creates the delegate once. Later registrations reuse it.
				if (cb_setFeatureFlagName_Ljava_lang_String_ == null)
					cb_setFeatureFlagName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetFeatureFlagName_Ljava_lang_String_);
				return cb_setFeatureFlagName_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java-to-managed entry for setFeatureFlagName. The object and string references
			/// stay owned by the Java caller.
			/// </summary>
			static IntPtr n_SetFeatureFlagName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flagName)
			{
				// Finds the managed peer without taking ownership of native__this.
				global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the flag name into a managed string without deleting the Java reference.
				// A null jstring gives null.
				string? flagName = JNIEnv.GetString (native_flagName, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual SetFeatureFlagName and returns its builder to Java as a new
				// local reference.
				return JNIEnv.ToLocalJniHandle( __this.SetFeatureFlagName (flagName));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.FeatureFlagEventTriggerBuilder']/method[@name='setFeatureFlagName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setFeatureFlagName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;", "GetSetFeatureFlagName_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder SetFeatureFlagName (string? flagName)
			{
				// One java.lang.String parameter, returning the feature-flag builder for chaining.
				const string __id = "setFeatureFlagName.(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;";
				// A new local Java string that this method must release. A null flagName is passed
				// to Java as null.
				IntPtr native_flagName = JNIEnv.NewString (flagName);
				// The try/finally ties the release below to every exit from the call.
				try {
					// One stack slot holds the string handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The string's JNI handle is passed as the single argument.
					__args [0] = new JniArgumentValue (native_flagName);
					// Calls setFeatureFlagName and wraps the resulting builder.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the local string reference even if the Java call threw, so repeated
					// calls do not accumulate references.
					JNIEnv.DeleteLocalRef (native_flagName);
				}
			}

			/// <summary>
			/// The delegate cache for setValueGoal on the feature-flag builder.
			/// </summary>
			static Delegate cb_setValueGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetValueGoal. It creates the double-taking delegate only when the
			/// field is still null.
			/// </summary>
			static Delegate GetSetValueGoal_DHandler ()
			{
				if (cb_setValueGoal_D == null)
					cb_setValueGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetValueGoal_D);
				return cb_setValueGoal_D;
			}

			/// <summary>
			/// Passes the value goal from Java to the managed peer's virtual SetValueGoal.
			/// </summary>
			static IntPtr n_SetValueGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Returns the managed setter's builder to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetValueGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.FeatureFlagEventTriggerBuilder']/method[@name='setValueGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setValueGoal", "(D)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;", "GetSetValueGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder SetValueGoal (double goal)
			{
				// Same shape as setCountGoal, identified only by the method name in the id.
				const string __id = "setValueGoal.(D)Lcom/elnonix/automation/Triggers$FeatureFlagEventTriggerBuilder;";
				// A stack slot for the double goal.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so nothing is released afterwards.
				__args [0] = new JniArgumentValue (goal);
				// Calls setValueGoal on the Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder for further chaining or Build.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.FeatureFlagEventTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$LifeCycleTriggerBuilder", DoNotGenerateAcw=true)]
		public class LifeCycleTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$LifeCycleTriggerBuilder, the one builder class returned by
			/// three different factories in Triggers.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$LifeCycleTriggerBuilder", typeof (LifeCycleTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the lifecycle builder.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Makes the inherited object code resolve against the lifecycle builder's Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle that marks where this binding type ends and managed subclasses
			/// begin.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type from the peer table, paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps Java lifecycle builders coming from the app-init, background or foreground
			/// factories, or from SetGoal.
			/// </summary>
			protected LifeCycleTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate cache for Java calls of build on a managed subclass.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// The connector named in Build's Register attribute. It builds the delegate on first
			/// use.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// The Java-to-managed entry for build. It finds the peer without taking over
			/// native__this and calls the virtual Build.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Hands the Trigger to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// The shared build signature, resolved in the lifecycle builder's Java class.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// No arguments. Dispatch is non-virtual only when this is a managed subclass.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Trigger and consumes the local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setGoal on the lifecycle builder.
			/// </summary>
			static Delegate cb_setGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetGoal. The double-taking marshaler matches n_SetGoal_D.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// Forwards the goal double from Java to the virtual SetGoal on the managed peer.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Converts the returned builder into a local reference for Java.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder SetGoal (double goal)
			{
				// One double parameter, returning the lifecycle builder. Like every other builder
				// here except the custom-event and feature-flag ones, this class has a single
				// SetGoal rather than separate count and value goals.
				const string __id = "setGoal.(D)Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;";
				// A stack slot for the goal.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so there is no cleanup.
				__args [0] = new JniArgumentValue (goal);
				// Calls setGoal on the Java lifecycle builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder so Build can follow.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$RegionTriggerBuilder", DoNotGenerateAcw=true)]
		public class RegionTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$RegionTriggerBuilder, shared by the enter and exit region
			/// factories.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$RegionTriggerBuilder", typeof (RegionTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the region builder.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited object code at the region builder's Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle used to detect managed subclasses of the region builder.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type from the table, paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps Java region builders produced by the enter and exit factories or by this
			/// class's setters.
			/// </summary>
			protected RegionTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate cache for Java calls of build on a managed subclass.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// The connector for Build. It creates the delegate once and then returns the cached
			/// value.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs when Java calls build on a subclassed region builder. It finds the peer with
			/// DoNotTransfer and dispatches to the virtual Build.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Returns the Trigger to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// The build signature again, resolved in the region builder's Java class.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// No arguments are passed to the Java build call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the resulting Trigger and takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setGoal on the region builder.
			/// </summary>
			static Delegate cb_setGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetGoal, typed with the (env, this, double) marshaler.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// Passes the Java double straight to the managed peer's virtual SetGoal.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// The returned builder reaches Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder SetGoal (double goal)
			{
				// One double parameter, returning the region builder for chaining.
				const string __id = "setGoal.(D)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;";
				// A stack slot for the double.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so nothing needs releasing.
				__args [0] = new JniArgumentValue (goal);
				// Calls setGoal on the Java region builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setRegionId, named after its String parameter.
			/// </summary>
			static Delegate cb_setRegionId_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetRegionId, using the reference-taking marshaler for the string
			/// argument.
			/// </summary>
			static Delegate GetSetRegionId_Ljava_lang_String_Handler ()
			{
				// Creates the delegate only while the field is still null.
				if (cb_setRegionId_Ljava_lang_String_ == null)
					cb_setRegionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetRegionId_Ljava_lang_String_);
				return cb_setRegionId_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java-to-managed entry for setRegionId. Both the object and the string references
			/// belong to the Java caller.
			/// </summary>
			static IntPtr n_SetRegionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_regionId)
			{
				// Looks up the managed peer without taking ownership of native__this.
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the region id into a managed string and leaves the Java reference with
				// the caller. A null jstring gives null.
				string? regionId = JNIEnv.GetString (native_regionId, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual SetRegionId and returns its builder to Java as a new local
				// reference.
				return JNIEnv.ToLocalJniHandle( __this.SetRegionId (regionId));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='setRegionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setRegionId", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "GetSetRegionId_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder SetRegionId (string? regionId)
			{
				// One java.lang.String parameter, returning the region builder.
				const string __id = "setRegionId.(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;";
				// A local Java string owned by this method. A null regionId is passed as a null
				// reference.
				IntPtr native_regionId = JNIEnv.NewString (regionId);
				// The try/finally guarantees the string reference is deleted afterwards.
				try {
					// One stack slot holds the string handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The argument is the JNI handle of the new string.
					__args [0] = new JniArgumentValue (native_regionId);
					// Calls setRegionId on the Java region builder.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps and returns the resulting builder.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the local string reference on every exit path, keeping the local
					// reference count flat across repeated calls.
					JNIEnv.DeleteLocalRef (native_regionId);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$ScreenTriggerBuilder", DoNotGenerateAcw=true)]
		public class ScreenTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$ScreenTriggerBuilder. Its methods follow the region
			/// builder's pattern, with a screen name in place of the region id.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$ScreenTriggerBuilder", typeof (ScreenTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the screen builder.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the inherited object code the screen builder's peer table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle used to tell this type apart from managed subclasses.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type recorded in the table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps Java screen builders returned by Triggers.NewScreenTriggerBuilder or by this
			/// class's setters.
			/// </summary>
			protected ScreenTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate cache for Java calls of build on a managed subclass.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// The connector for Build. It fills the delegate on first request.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// The Java-to-managed entry for build. It finds the peer without taking over
			/// native__this and calls the virtual Build.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Returns the managed Trigger to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// The build signature, resolved in the screen builder's Java class.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// Calls build with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the resulting Trigger and consumes the local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setGoal on the screen builder.
			/// </summary>
			static Delegate cb_setGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetGoal. Its marshaler cast matches n_SetGoal_D.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// Forwards the double goal to the managed peer's virtual SetGoal.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Converts the returned builder into a local reference for Java.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder SetGoal (double goal)
			{
				// One double parameter, returning the screen builder.
				const string __id = "setGoal.(D)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;";
				// A stack slot for the goal.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so there is no cleanup.
				__args [0] = new JniArgumentValue (goal);
				// Calls setGoal on the Java screen builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder for chaining.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setScreenName, named after its String parameter.
			/// </summary>
			static Delegate cb_setScreenName_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetScreenName, using the marshaler for a single object argument.
			/// </summary>
			static Delegate GetSetScreenName_Ljava_lang_String_Handler ()
			{
				// Creates the delegate only once.
				if (cb_setScreenName_Ljava_lang_String_ == null)
					cb_setScreenName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetScreenName_Ljava_lang_String_);
				return cb_setScreenName_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java-to-managed entry for setScreenName. Both references stay owned by the Java
			/// caller.
			/// </summary>
			static IntPtr n_SetScreenName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_screenName)
			{
				// Looks up the managed peer with DoNotTransfer.
				global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java screen name into a managed string. A null jstring yields null.
				string? screenName = JNIEnv.GetString (native_screenName, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual SetScreenName and passes the builder back as a new local
				// reference.
				return JNIEnv.ToLocalJniHandle( __this.SetScreenName (screenName));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='setScreenName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setScreenName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "GetSetScreenName_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder SetScreenName (string? screenName)
			{
				// One java.lang.String parameter, returning the screen builder.
				const string __id = "setScreenName.(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;";
				// A local Java string owned here. A null screenName reaches Java as null.
				IntPtr native_screenName = JNIEnv.NewString (screenName);
				// The try/finally ensures the reference is released below.
				try {
					// One stack slot for the string handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the handle of the new Java string.
					__args [0] = new JniArgumentValue (native_screenName);
					// Calls setScreenName on the Java screen builder.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps the returned builder.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the local string reference even when the Java call throws.
					JNIEnv.DeleteLocalRef (native_screenName);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.VersionTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$VersionTriggerBuilder", DoNotGenerateAcw=true)]
		public class VersionTriggerBuilder : global::Java.Lang.Object {

			/// <summary>
			/// Lookup table for Triggers$VersionTriggerBuilder. Instances come from
			/// Triggers.NewVersionTriggerBuilder, which takes the version matcher up front, so this
			/// builder has only SetGoal and Build.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Triggers$VersionTriggerBuilder", typeof (VersionTriggerBuilder));

			/// <summary>
			/// The JNI class handle of the version builder.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Makes the inherited object code resolve against the version builder's Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle the runtime uses to tell this type apart from managed subclasses.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type recorded in the table, paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps Java version builders returned by the factory or by SetGoal.
			/// </summary>
			protected VersionTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate cache for Java calls of build on a managed subclass.
			/// </summary>
			static Delegate cb_build;
			/// <summary>
			/// The connector for Build. It creates the delegate on first use and reuses it
			/// afterwards.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs when Java calls build on a subclassed version builder. It finds the peer
			/// without taking ownership and calls the virtual Build.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Returns the Trigger to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.VersionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.VersionTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				// The build signature, resolved in the version builder's Java class.
				const string __id = "build.()Lcom/elnonix/automation/Trigger;";
				// No arguments. Dispatch is virtual unless this is a managed subclass.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the resulting Trigger and consumes the returned local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The delegate cache for setGoal on the version builder.
			/// </summary>
			static Delegate cb_setGoal_D;
#pragma warning disable 0169
			/// <summary>
			/// The connector for SetGoal, typed with the (env, this, double) marshaler.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// Passes the Java double straight to the managed peer's virtual SetGoal.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double goal)
			{
				// Sends the returned builder back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.VersionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetGoal (goal));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.VersionTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$VersionTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.VersionTriggerBuilder SetGoal (double goal)
			{
				// One double parameter, returning the version builder so Build can be chained.
				const string __id = "setGoal.(D)Lcom/elnonix/automation/Triggers$VersionTriggerBuilder;";
				// A stack slot for the goal.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double is stored by value, so there is nothing to release.
				__args [0] = new JniArgumentValue (goal);
				// Calls setGoal on the Java version builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned builder.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.VersionTriggerBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
