/*
 * Wraps two Java model classes so .NET code on Android can read their values. Each value member
 * looks up a Java method by name and JNI signature through its class's shared member table, then
 * calls it on the wrapped Java instance. Site is read-only: each property or componentN method
 * calls a no-argument Java method and turns the returned reference into a .NET string, an int, or
 * a wrapper object. SitesIncluded can also be built from .NET by passing an IList of PickupConfig,
 * which is converted into a Java list for the constructor. Its Copy method sends a new list to
 * Java and wraps the instance that comes back. Local JNI references made for arguments are deleted
 * after each call, while returned local references are handed, with their ownership, to the
 * conversion helpers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/Site", DoNotGenerateAcw=true)]
	public sealed class Site : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every Site instance. It binds the Java class name to this managed type and
		/// resolves methods from the "name.signature" keys used below, so every getter in this
		/// class goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/Site", typeof (Site));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the member table. The new modifier hides the
		/// inherited member of the same name, so code asking Site for class_ref gets the Site class
		/// rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used when a Java object already exists. The handle is adopted, and transfer says whether
		/// this wrapper takes over the reference (for example TransferLocalRef) or leaves it with
		/// the caller (DoNotTransfer). The class has no public constructor, so code outside this
		/// assembly only gets Site instances by wrapping Java references.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "JNI runtime contract")]
		internal Site (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Hands the base class this type's member table, so lookups made through the base act on
		/// the Java Site class. It is hidden from the debugger and from editor completion because
		/// callers never need it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this reports to the base class which Java class and managed
		/// type this peer belongs to. Both come from the same member table, so they always describe
		/// Site.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Written as global::System.Type because, inside Site, the bare name Type would bind to
		/// the string property Type declared further down.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getCountry' and count(parameter)=0]"
		public unsafe string Country {
			// The Register attribute records the Java getter name and its JNI signature.
			// ()Ljava/lang/String; means no arguments and a java.lang.String result.
			[global::Android.Runtime.Register ("getCountry", "()Ljava/lang/String;", "")]
			get {
				// The finally block is empty because there are no argument references to free. The
				// returned local reference is released by the conversion call, since
				// TransferLocalRef passes its ownership on.
				try {
					// The key is the Java method name, a dot, then the signature. It must match
					// the Java class exactly, or the lookup fails at run time the first time the
					// property is read.
					const string __id = "getCountry.()Ljava/lang/String;";
					// A nonvirtual call runs Site's own getCountry even if the Java object is a
					// subclass. JNIEnv.GetString turns the reference into a .NET string, giving
					// null when Java returned null.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getCoverPhotoURL' and count(parameter)=0]"
		public unsafe string CoverPhotoURL {
			// Returned as a plain string, with no URL parsing or checking here. A malformed value
			// only shows up where a caller builds a Uri from it.
			[global::Android.Runtime.Register ("getCoverPhotoURL", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getCoverPhotoURL.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getDescription' and count(parameter)=0]"
		public unsafe string Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getDescription.()Ljava/lang/String;";
					// Each read crosses JNI again and nothing is cached on the .NET side, so
					// reading a property inside a loop repeats the Java call every time.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getDisplayName' and count(parameter)=0]"
		public unsafe string DisplayName {
			[global::Android.Runtime.Register ("getDisplayName", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getDisplayName.()Ljava/lang/String;";
					// A new .NET string is built on each read, so two reads match in content but
					// need not be the same object.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getFullAddress' and count(parameter)=0]"
		public unsafe string FullAddress {
			[global::Android.Runtime.Register ("getFullAddress", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getFullAddress.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getGeofence' and count(parameter)=0]"
		public unsafe global::Com.Belderel.Quavilia.Api.Model.Geofence Geofence {
			// This L...; form names the Java class com.belderel.quavilia.api.model.Geofence. That
			// class must be bound to the managed Geofence type for the conversion below to
			// succeed.
			[global::Android.Runtime.Register ("getGeofence", "()Lcom/belderel/quavilia/api/model/Geofence;", "")]
			get {
				try {
					const string __id = "getGeofence.()Lcom/belderel/quavilia/api/model/Geofence;";
					// GetObject returns a managed wrapper for the Java reference, reusing a peer
					// already registered for the same Java object or creating a new one. A null
					// reference gives null, and TransferLocalRef lets it free the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.Geofence> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getId' and count(parameter)=0]"
		public unsafe int Id {
			[global::Android.Runtime.Register ("getId", "()I", "")]
			get {
				try {
					const string __id = "getId.()I";
					// InvokeNonvirtualInt32Method returns the Java int directly. __rm only holds
					// it until the return.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getInstructions' and count(parameter)=0]"
		public unsafe string Instructions {
			[global::Android.Runtime.Register ("getInstructions", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getInstructions.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getLatitude' and count(parameter)=0]"
		public unsafe string Latitude {
			// Coordinates arrive as strings, not numbers. Callers that need numbers must parse
			// them and handle a null or empty value themselves.
			[global::Android.Runtime.Register ("getLatitude", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getLatitude.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getLocality' and count(parameter)=0]"
		public unsafe string Locality {
			[global::Android.Runtime.Register ("getLocality", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getLocality.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getLongitude' and count(parameter)=0]"
		public unsafe string Longitude {
			[global::Android.Runtime.Register ("getLongitude", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getLongitude.()Ljava/lang/String;";
					// Same string form as Latitude. Nothing here checks that Latitude and
					// Longitude are present together.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getName.()Ljava/lang/String;";
					// Name is a separate Java getter from DisplayName. This wrapper never falls
					// back from one to the other.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getOperationalStatus' and count(parameter)=0]"
		public unsafe string OperationalStatus {
			[global::Android.Runtime.Register ("getOperationalStatus", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getOperationalStatus.()Ljava/lang/String;";
					// Passed on as free text and not mapped to an enum in this class, so any
					// comparison a caller makes depends on the exact Java string.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getPartnerIdentifier' and count(parameter)=0]"
		public unsafe string PartnerIdentifier {
			[global::Android.Runtime.Register ("getPartnerIdentifier", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getPartnerIdentifier.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getPhone' and count(parameter)=0]"
		public unsafe string Phone {
			[global::Android.Runtime.Register ("getPhone", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getPhone.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getPickupConfigId' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? PickupConfigId {
			// Ljava/lang/Integer; is the boxed type, so unlike Id this value may be absent. The
			// nullable annotation on the property marks that.
			[global::Android.Runtime.Register ("getPickupConfigId", "()Ljava/lang/Integer;", "")]
			get {
				try {
					const string __id = "getPickupConfigId.()Ljava/lang/Integer;";
					// A null Java reference gives null here. Otherwise the result is a
					// Java.Lang.Integer wrapper, and the caller reads the number with IntValue()
					// after checking for null.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getPostalCode' and count(parameter)=0]"
		public unsafe string PostalCode {
			[global::Android.Runtime.Register ("getPostalCode", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getPostalCode.()Ljava/lang/String;";
					// Kept as a string, so leading zeros and letters come through unchanged.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getPrearrivalSeconds' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? PrearrivalSeconds {
			[global::Android.Runtime.Register ("getPrearrivalSeconds", "()Ljava/lang/Integer;", "")]
			get {
				try {
					const string __id = "getPrearrivalSeconds.()Ljava/lang/Integer;";
					// Same boxed-Integer pattern as PickupConfigId: check for null before reading.
					// No unit conversion or range check happens here.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getProjectAccentColor' and count(parameter)=0]"
		public unsafe string ProjectAccentColor {
			[global::Android.Runtime.Register ("getProjectAccentColor", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getProjectAccentColor.()Ljava/lang/String;";
					// Returned as text. Turning it into a color value is left to the caller, who
					// must also handle a null or malformed string.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getProjectAccentTextColor' and count(parameter)=0]"
		public unsafe string ProjectAccentTextColor {
			[global::Android.Runtime.Register ("getProjectAccentTextColor", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getProjectAccentTextColor.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getProjectLogoURL' and count(parameter)=0]"
		public unsafe string ProjectLogoURL {
			[global::Android.Runtime.Register ("getProjectLogoURL", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getProjectLogoURL.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getRegion' and count(parameter)=0]"
		public unsafe string Region {
			[global::Android.Runtime.Register ("getRegion", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getRegion.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getStreetAddress' and count(parameter)=0]"
		public unsafe string StreetAddress {
			[global::Android.Runtime.Register ("getStreetAddress", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getStreetAddress.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getType' and count(parameter)=0]"
		public unsafe string Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "")]
			get {
				try {
					const string __id = "getType.()Ljava/lang/String;";
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='getWrongSiteArrivalRadius' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? WrongSiteArrivalRadius {
			// Boxed java.lang.Double, so null means no value. Callers read the number with
			// DoubleValue() after a null check; no unit is attached here.
			[global::Android.Runtime.Register ("getWrongSiteArrivalRadius", "()Ljava/lang/Double;", "")]
			get {
				try {
					const string __id = "getWrongSiteArrivalRadius.()Ljava/lang/Double;";
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			// Calls the Java component1 method by its own key and converts a java.lang.String
			// result, returning null for null. The componentN members below are ordered as strings
			// (1, 10 to 19, 2, 20 to 25, 3 to 9), not by number.
			try {
				const string __id = "component1.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component10' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component10", "()Ljava/lang/String;", "")]
		public unsafe string Component10 ()
		{
			try {
				const string __id = "component10.()Ljava/lang/String;";
				// Every component call is a separate JNI round trip, so reading all of them costs
				// one call apiece; nothing is batched.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component11' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component11", "()Ljava/lang/String;", "")]
		public unsafe string Component11 ()
		{
			try {
				const string __id = "component11.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component12' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component12", "()Ljava/lang/String;", "")]
		public unsafe string Component12 ()
		{
			try {
				const string __id = "component12.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component13' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component13", "()Ljava/lang/String;", "")]
		public unsafe string Component13 ()
		{
			try {
				const string __id = "component13.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component14' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component14", "()Ljava/lang/String;", "")]
		public unsafe string Component14 ()
		{
			try {
				const string __id = "component14.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component15' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component15", "()Ljava/lang/String;", "")]
		public unsafe string Component15 ()
		{
			try {
				const string __id = "component15.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component16' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component16", "()Ljava/lang/String;", "")]
		public unsafe string Component16 ()
		{
			try {
				const string __id = "component16.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component17' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component17", "()Ljava/lang/String;", "")]
		public unsafe string Component17 ()
		{
			try {
				const string __id = "component17.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component18' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component18", "()Ljava/lang/String;", "")]
		public unsafe string Component18 ()
		{
			try {
				const string __id = "component18.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component19' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component19", "()Ljava/lang/String;", "")]
		public unsafe string Component19 ()
		{
			try {
				const string __id = "component19.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()I", "")]
		public unsafe int Component2 ()
		{
			try {
				const string __id = "component2.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component20' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component20", "()Ljava/lang/String;", "")]
		public unsafe string Component20 ()
		{
			try {
				const string __id = "component20.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component21' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component21", "()Lcom/belderel/quavilia/api/model/Geofence;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.Geofence Component21 ()
		{
			try {
				const string __id = "component21.()Lcom/belderel/quavilia/api/model/Geofence;";
				// The only componentN that returns Geofence. It uses the same GetObject conversion
				// as the Geofence property, so a null Java value comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.Geofence> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component22' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component22", "()Ljava/lang/Double;", "")]
		public unsafe global::Java.Lang.Double? Component22 ()
		{
			try {
				const string __id = "component22.()Ljava/lang/Double;";
				// Returns a boxed Double, the same type as WrongSiteArrivalRadius, the only
				// property of that type. Null is possible.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component23' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component23", "()Ljava/lang/String;", "")]
		public unsafe string Component23 ()
		{
			try {
				const string __id = "component23.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component24' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component24", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component24 ()
		{
			try {
				const string __id = "component24.()Ljava/lang/Integer;";
				// Component24 and Component25 both return boxed Integer. The properties with that
				// return type are PickupConfigId and PrearrivalSeconds.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component25' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component25", "()Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer? Component25 ()
		{
			try {
				const string __id = "component25.()Ljava/lang/Integer;";
				// Same conversion as Component24, so callers must check for null before calling
				// IntValue().
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string Component3 ()
		{
			try {
				const string __id = "component3.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component4' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component4", "()Ljava/lang/String;", "")]
		public unsafe string Component4 ()
		{
			try {
				const string __id = "component4.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component5' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
		public unsafe string Component5 ()
		{
			try {
				const string __id = "component5.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component6' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component6", "()Ljava/lang/String;", "")]
		public unsafe string Component6 ()
		{
			try {
				const string __id = "component6.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component7' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component7", "()Ljava/lang/String;", "")]
		public unsafe string Component7 ()
		{
			try {
				const string __id = "component7.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component8' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component8", "()Ljava/lang/String;", "")]
		public unsafe string Component8 ()
		{
			try {
				const string __id = "component8.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Site']/method[@name='component9' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component9", "()Ljava/lang/String;", "")]
		public unsafe string Component9 ()
		{
			try {
				const string __id = "component9.()Ljava/lang/String;";
				// Last member of Site. Like every member here it only reads: the class has no
				// setters and no public constructor, so a Site cannot be changed or created from
				// .NET.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SitesIncluded']"
	[global::Android.Runtime.Register ("com/belderel/quavilia/api/model/SitesIncluded", DoNotGenerateAcw=true)]
	public sealed class SitesIncluded : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java SitesIncluded class. It serves the constructor, PickupConfigs,
		/// Component1 and Copy, and StartCreateInstance uses it to find the Java constructor by
		/// signature.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/belderel/quavilia/api/model/SitesIncluded", typeof (SitesIncluded));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The constructor the runtime uses to wrap an existing Java reference, for example the
		/// instance that Copy returns.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "JNI runtime contract")]
		internal SitesIncluded (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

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

		/// <summary>
		/// The member table supplies both this type and ThresholdClass, so they cannot disagree
		/// about which class this peer belongs to.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SitesIncluded']/constructor[@name='SitesIncluded' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.belderel.quavilia.api.model.PickupConfig&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe SitesIncluded (global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig> p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle. If one is set anyway, the Java object already
			// exists for this peer, so the Java constructor is not run again.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Converts the .NET list into a java.util.List and returns a local reference that this
			// method owns until the finally block deletes it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig>.ToLocalJniHandle (p0);
			try {
				// One argument slot on the stack, matching the single List parameter in
				// (Ljava/util/List;)V. The stackalloc is why the constructor is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Starts creating the Java object for the constructor with this signature.
				// this.GetType() lets the runtime pick the Java class that matches the actual
				// managed type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", this.GetType (), __args);
				// SetHandle ties the new Java object to this peer and takes over its local
				// reference. It sits between the two create calls so FinishCreateInstance acts on
				// an instance that already has its handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation with the same signature string and arguments as
				// StartCreateInstance. The two calls must agree.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// Deletes only this method's local reference to the converted list. The Java
				// object may still hold its own reference to that list.
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the caller's list reachable until the JNI calls that used its converted
				// form have finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SitesIncluded']/method[@name='getPickupConfigs' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig> PickupConfigs {
			[global::Android.Runtime.Register ("getPickupConfigs", "()Ljava/util/List;", "")]
			get {
				try {
					const string __id = "getPickupConfigs.()Ljava/util/List;";
					// JavaList<PickupConfig>.FromJniHandle turns the returned java.util.List
					// reference into an IList of PickupConfig and takes ownership of the local
					// reference.
					return global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SitesIncluded']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig> Component1 ()
		{
			// Same JNI signature and conversion as PickupConfigs, so it also gives an IList of
			// PickupConfig from a fresh JNI call.
			try {
				const string __id = "component1.()Ljava/util/List;";
				return global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='SitesIncluded']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.belderel.quavilia.api.model.PickupConfig&gt;']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/util/List;)Lcom/belderel/quavilia/api/model/SitesIncluded;", "")]
		public unsafe global::Com.Belderel.Quavilia.Api.Model.SitesIncluded Copy (global::System.Collections.Generic.IList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig> pickupConfigs)
		{
			// The list is converted before the try block, so the finally block only ever deletes a
			// reference that was actually created.
			IntPtr native_pickupConfigs = global::Android.Runtime.JavaList<global::Com.Belderel.Quavilia.Api.Model.PickupConfig>.ToLocalJniHandle (pickupConfigs);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pickupConfigs);
				// The signature says copy takes a List and returns a SitesIncluded. The current
				// instance is the receiver, passed as this below.
				const string __id = "copy.(Ljava/util/List;)Lcom/belderel/quavilia/api/model/SitesIncluded;";
				// GetObject wraps the returned reference as a SitesIncluded. The result is a
				// different wrapper only when Java returns a different object.
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.SitesIncluded> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the call returns or throws, so a Java exception does not leave the
				// list reference behind.
				Android.Runtime.JNIEnv.DeleteLocalRef (native_pickupConfigs);
				// Holds pickupConfigs until the JNI call has completed, so it cannot be collected
				// while its converted list is still in use.
				global::System.GC.KeepAlive (pickupConfigs);
			}
		}

	}
}
