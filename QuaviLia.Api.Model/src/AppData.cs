/*
 * Wraps a Java class holding eight values so .NET code can construct it, read each value and ask
 * Java for altered copies over JNI. The values are an AppUpgrade, a string, PickupLocationFilters,
 * PickupStates, a boxed Integer, NotifyConfig, WrongSiteArrivalConfig and ETASettings. All members
 * share the static _members, which resolves the Java class and caches method IDs keyed by
 * name-plus-signature strings. The eight-argument constructor and Copy fill an eight-slot argument
 * array in signature order, pass null wrappers as Java nulls and the string as a temporary Java
 * string. After the call they keep the wrappers reachable and delete that string reference.
 * Properties and the component methods call Java accessors nonvirtually and hand each returned
 * local reference to GetObject or GetString, which take ownership of it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {
	[Register ("com/belderel/quavilia/api/model/AppData", DoNotGenerateAcw=true)]
	public sealed class AppData : global::Java.Lang.Object {
		/// <summary>
		/// _members is the one lookup table for this class: its Java name must match the Register
		/// attribute, and every __id string below is resolved and cached through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belderel/quavilia/api/model/AppData", typeof (AppData));

		/// <summary>
		/// Returns the cached class handle, which stays owned by _members, so code in this assembly
		/// can use it but must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Giving the base class this same _members makes its own JNI calls on this object resolve
		/// against AppData's Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, so the Java class and managed
		/// type reported to the base class always describe the same registration.
		/// </summary>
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

		/// <summary>
		/// Used when Java hands back an existing AppData object, as Copy does, to wrap it without
		/// running a Java constructor; transfer decides what becomes of the given reference.
		/// </summary>
		internal AppData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Propagating Java Constructors")]
		public unsafe AppData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer that already has a Java handle returns early, so construction never makes a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance allocates the Java object. SetHandle takes over its local
				// reference before FinishCreateInstance runs the Java ()V constructor, so that
				// constructor runs on the object this peer now owns.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[Register (".ctor", "(Lcom/belderel/quavilia/api/model/AppUpgrade;Ljava/lang/String;Lcom/belderel/quavilia/api/model/PickupLocationFilters;Lcom/belderel/quavilia/api/model/PickupStates;Ljava/lang/Integer;Lcom/belderel/quavilia/api/model/NotifyConfig;Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;Lcom/belderel/quavilia/api/model/ETASettings;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Propagating Java Constructors")]
		public unsafe AppData (global::Com.Belderel.Quavilia.Api.Model.AppUpgrade? upgrade, string? nearbySitesFeatureUrl, global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters? pickupLocationFilters, global::Com.Belderel.Quavilia.Api.Model.PickupStates? pickupStates, global::Java.Lang.Integer? notifyMaxSites, global::Com.Belderel.Quavilia.Api.Model.NotifyConfig? notifyConfig, global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig? wrongSiteArrivalConfig, global::Com.Belderel.Quavilia.Api.Model.ETASettings? etaSettings) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Eight slots in the exact order of the constructor's JNI signature. Swapping
			// pickupLocationFilters and pickupStates, for example, would pass each object where
			// Java expects the other type.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [8];
			// Each wrapper argument is stored as its raw handle, or as IntPtr.Zero when it is
			// null, which Java receives as null. For example, upgrade == null puts IntPtr.Zero in
			// slot 0.
			__args [0] = new JniArgumentValue ((upgrade == null) ? IntPtr.Zero : ((global::Java.Lang.Object) upgrade).Handle);
			// The string's local reference is kept in its own local and freed in finally.
			var native_nearbySitesFeatureUrl = JNIEnv.NewString (nearbySitesFeatureUrl);
			__args [1] = new JniArgumentValue (native_nearbySitesFeatureUrl);
			__args [2] = new JniArgumentValue ((pickupLocationFilters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickupLocationFilters).Handle);
			__args [3] = new JniArgumentValue ((pickupStates == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickupStates).Handle);
			// notifyMaxSites is a boxed Java Integer rather than an int because the signature
			// expects Ljava/lang/Integer;, which is also why it can be null here.
			__args [4] = new JniArgumentValue ((notifyMaxSites == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifyMaxSites).Handle);
			__args [5] = new JniArgumentValue ((notifyConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifyConfig).Handle);
			__args [6] = new JniArgumentValue ((wrongSiteArrivalConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) wrongSiteArrivalConfig).Handle);
			__args [7] = new JniArgumentValue ((etaSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) etaSettings).Handle);
			try {
				// The same two-step creation as the parameterless constructor. The one __args
				// array feeds FinishCreateInstance, so the Java constructor receives exactly the
				// eight values packed above.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/belderel/quavilia/api/model/AppUpgrade;Ljava/lang/String;Lcom/belderel/quavilia/api/model/PickupLocationFilters;Lcom/belderel/quavilia/api/model/PickupStates;Ljava/lang/Integer;Lcom/belderel/quavilia/api/model/NotifyConfig;Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;Lcom/belderel/quavilia/api/model/ETASettings;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/belderel/quavilia/api/model/AppUpgrade;Ljava/lang/String;Lcom/belderel/quavilia/api/model/PickupLocationFilters;Lcom/belderel/quavilia/api/model/PickupStates;Ljava/lang/Integer;Lcom/belderel/quavilia/api/model/NotifyConfig;Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;Lcom/belderel/quavilia/api/model/ETASettings;)V", this, __args);
			} finally {
				// __args holds only raw handles, so all seven wrapper arguments are kept reachable
				// until the Java constructor has run; without this the garbage collector could
				// treat them as unused before the call returns.
				global::System.GC.KeepAlive (upgrade);
				global::System.GC.KeepAlive (pickupLocationFilters);
				global::System.GC.KeepAlive (pickupStates);
				global::System.GC.KeepAlive (notifyMaxSites);
				global::System.GC.KeepAlive (notifyConfig);
				global::System.GC.KeepAlive (wrongSiteArrivalConfig);
				global::System.GC.KeepAlive (etaSettings);
				JNIEnv.DeleteLocalRef (native_nearbySitesFeatureUrl);
			}
		}

		/// <summary>
		/// Each property read makes a fresh nonvirtual JNI call through the cached method ID, and
		/// the wrapper caches no values. GetObject takes over the returned local reference with
		/// TransferLocalRef. The ! only silences the nullable warning and adds no runtime check.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.ETASettings EtaSettings {
			[Register ("getEtaSettings", "()Lcom/belderel/quavilia/api/model/ETASettings;", "")]
			get {
				const string __id = "getEtaSettings.()Lcom/belderel/quavilia/api/model/ETASettings;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.ETASettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		/// <summary>
		/// GetString copies the returned Java string into a .NET string and, with TransferLocalRef,
		/// releases the local reference. The result is declared string?.
		/// </summary>
		public unsafe string? NearbySitesFeatureUrl {
			[Register ("getNearbySitesFeatureUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getNearbySitesFeatureUrl.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		/// <summary>
		/// One nonvirtual call, then GetObject returns a wrapper already registered for that Java
		/// object or builds a new one through its internal constructor.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.NotifyConfig NotifyConfig {
			[Register ("getNotifyConfig", "()Lcom/belderel/quavilia/api/model/NotifyConfig;", "")]
			get {
				const string __id = "getNotifyConfig.()Lcom/belderel/quavilia/api/model/NotifyConfig;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.NotifyConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		/// <summary>
		/// The value stays a Java Integer wrapper and is declared nullable, so callers convert it
		/// to an int themselves and must allow for null.
		/// </summary>
		public unsafe global::Java.Lang.Integer? NotifyMaxSites {
			[Register ("getNotifyMaxSites", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getNotifyMaxSites.()Ljava/lang/Integer;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		/// <summary>
		/// Declared non-nullable, yet the value comes straight from Java through GetObject with no
		/// null check in this getter.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters PickupLocationFilters {
			[Register ("getPickupLocationFilters", "()Lcom/belderel/quavilia/api/model/PickupLocationFilters;", "")]
			get {
				const string __id = "getPickupLocationFilters.()Lcom/belderel/quavilia/api/model/PickupLocationFilters;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		/// <summary>
		/// Same pattern as PickupLocationFilters: the Java accessor is called by its cached ID, and
		/// the returned local reference is owned by GetObject from then on.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.PickupStates PickupStates {
			[Register ("getPickupStates", "()Lcom/belderel/quavilia/api/model/PickupStates;", "")]
			get {
				const string __id = "getPickupStates.()Lcom/belderel/quavilia/api/model/PickupStates;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.PickupStates> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		/// <summary>
		/// Upgrade matches the first constructor parameter by type; what the Java getter returns is
		/// decided on the Java side, and this property only forwards the call.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.AppUpgrade Upgrade {
			[Register ("getUpgrade", "()Lcom/belderel/quavilia/api/model/AppUpgrade;", "")]
			get {
				const string __id = "getUpgrade.()Lcom/belderel/quavilia/api/model/AppUpgrade;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.AppUpgrade> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		/// <summary>
		/// The last of the eight getters follows the same call-and-wrap pattern with its own cached
		/// method ID.
		/// </summary>
		public unsafe global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig WrongSiteArrivalConfig {
			[Register ("getWrongSiteArrivalConfig", "()Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;", "")]
			get {
				const string __id = "getWrongSiteArrivalConfig.()Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lcom/belderel/quavilia/api/model/AppUpgrade;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.AppUpgrade Component1 ()
		{
			// component1 shares its return type with getUpgrade; which value it returns is decided
			// by the Java method, and this wrapper only forwards the call.
			const string __id = "component1.()Lcom/belderel/quavilia/api/model/AppUpgrade;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.AppUpgrade> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			// Declared as a non-nullable string with !, while the NearbySitesFeatureUrl property,
			// with the same Java return type, is declared string?; the ! adds no runtime check.
			const string __id = "component2.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lcom/belderel/quavilia/api/model/PickupLocationFilters;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters Component3 ()
		{
			const string __id = "component3.()Lcom/belderel/quavilia/api/model/PickupLocationFilters;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Lcom/belderel/quavilia/api/model/PickupStates;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.PickupStates Component4 ()
		{
			// component4 has the same return type as getPickupStates and, like it, declares a
			// non-nullable result with !.
			const string __id = "component4.()Lcom/belderel/quavilia/api/model/PickupStates;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.PickupStates> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component5 ()
		{
			// Returns the boxed Integer as it comes from GetObject, so any conversion to int is
			// left to the caller.
			const string __id = "component5.()Ljava/lang/Integer;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()Lcom/belderel/quavilia/api/model/NotifyConfig;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.NotifyConfig? Component6 ()
		{
			// Component6 to Component8 declare nullable results without !. The NotifyConfig,
			// WrongSiteArrivalConfig and EtaSettings properties declare the same types
			// non-nullable.
			const string __id = "component6.()Lcom/belderel/quavilia/api/model/NotifyConfig;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.NotifyConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig? Component7 ()
		{
			const string __id = "component7.()Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()Lcom/belderel/quavilia/api/model/ETASettings;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.ETASettings? Component8 ()
		{
			// Like the other component methods, this makes one nonvirtual call with no arguments,
			// so the null argument pointer is passed and nothing needs cleanup.
			const string __id = "component8.()Lcom/belderel/quavilia/api/model/ETASettings;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.ETASettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='AppData']/method[@name='copy' and count(parameter)=8 and parameter[1][@type='com.belderel.quavilia.api.model.AppUpgrade'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.belderel.quavilia.api.model.PickupLocationFilters'] and parameter[4][@type='com.belderel.quavilia.api.model.PickupStates'] and parameter[5][@type='java.lang.Integer'] and parameter[6][@type='com.belderel.quavilia.api.model.NotifyConfig'] and parameter[7][@type='com.belderel.quavilia.api.model.WrongSiteArrivalConfig'] and parameter[8][@type='com.belderel.quavilia.api.model.ETASettings']]"
		[Register ("copy", "(Lcom/belderel/quavilia/api/model/AppUpgrade;Ljava/lang/String;Lcom/belderel/quavilia/api/model/PickupLocationFilters;Lcom/belderel/quavilia/api/model/PickupStates;Ljava/lang/Integer;Lcom/belderel/quavilia/api/model/NotifyConfig;Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;Lcom/belderel/quavilia/api/model/ETASettings;)Lcom/belderel/quavilia/api/model/AppData;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.AppData? Copy (global::Com.Belderel.Quavilia.Api.Model.AppUpgrade? upgrade, string? nearbySitesFeatureUrl, global::Com.Belderel.Quavilia.Api.Model.PickupLocationFilters? pickupLocationFilters, global::Com.Belderel.Quavilia.Api.Model.PickupStates? pickupStates, global::Java.Lang.Integer? notifyMaxSites, global::Com.Belderel.Quavilia.Api.Model.NotifyConfig? notifyConfig, global::Com.Belderel.Quavilia.Api.Model.WrongSiteArrivalConfig? wrongSiteArrivalConfig, global::Com.Belderel.Quavilia.Api.Model.ETASettings? etaSettings)
		{
			// Calls the Java copy method on this instance with eight values and wraps the AppData
			// Java returns. The arguments follow the constructor's order and null rules, and the
			// result is declared nullable.
			const string __id = "copy.(Lcom/belderel/quavilia/api/model/AppUpgrade;Ljava/lang/String;Lcom/belderel/quavilia/api/model/PickupLocationFilters;Lcom/belderel/quavilia/api/model/PickupStates;Ljava/lang/Integer;Lcom/belderel/quavilia/api/model/NotifyConfig;Lcom/belderel/quavilia/api/model/WrongSiteArrivalConfig;Lcom/belderel/quavilia/api/model/ETASettings;)Lcom/belderel/quavilia/api/model/AppData;";
			// The Java string is created before the argument array so its handle can fill slot 1;
			// finally deletes it once the call has returned.
			var native_nearbySitesFeatureUrl = JNIEnv.NewString (nearbySitesFeatureUrl);
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue ((upgrade == null) ? IntPtr.Zero : ((global::Java.Lang.Object) upgrade).Handle);
			__args [1] = new JniArgumentValue (native_nearbySitesFeatureUrl);
			__args [2] = new JniArgumentValue ((pickupLocationFilters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickupLocationFilters).Handle);
			__args [3] = new JniArgumentValue ((pickupStates == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickupStates).Handle);
			__args [4] = new JniArgumentValue ((notifyMaxSites == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifyMaxSites).Handle);
			__args [5] = new JniArgumentValue ((notifyConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notifyConfig).Handle);
			__args [6] = new JniArgumentValue ((wrongSiteArrivalConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) wrongSiteArrivalConfig).Handle);
			__args [7] = new JniArgumentValue ((etaSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) etaSettings).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference. It gives back a wrapper
				// already registered for that Java object, or else builds one through the internal
				// (IntPtr, JniHandleOwnership) constructor.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.AppData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in the constructor, the seven wrapper arguments stay reachable until Java has
				// consumed their handles from __args.
				global::System.GC.KeepAlive (upgrade);
				global::System.GC.KeepAlive (pickupLocationFilters);
				global::System.GC.KeepAlive (pickupStates);
				global::System.GC.KeepAlive (notifyMaxSites);
				global::System.GC.KeepAlive (notifyConfig);
				global::System.GC.KeepAlive (wrongSiteArrivalConfig);
				global::System.GC.KeepAlive (etaSettings);
				JNIEnv.DeleteLocalRef (native_nearbySitesFeatureUrl);
			}
		}

	}
}
