/*
 * Exposes a Java class named Defines and its six nested Java enums (HeaderKey, IntentKeys,
 * Jsonkey, LinkParam, PreinstallKey, RequestPath) to .NET as wrapper classes with no instance
 * fields of their own. Each type keeps one static JniPeerMembers table keyed by its JNI class
 * name. Every constant, getter and static method looks up its Java field or method in that table
 * by a "name.signature" string and runs it through JNI. Enum constants are read from Java static
 * fields on each access and wrapped by Java.Lang.Object.GetObject. The Key or Path getters,
 * valueOf and values all execute on the Java side. Local JNI references created along the way are
 * either handed to a wrapper with TransferLocalRef or deleted in a finally block.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines']"
	[global::Android.Runtime.Register ("io/branch/referral/Defines", DoNotGenerateAcw=true)]
	public class Defines : global::Java.Lang.Object {

		/// <summary>
		/// Hides the inherited class_ref, so code in this type gets the JNI handle of the Defines
		/// class itself. The handle is read from _members on every call rather than stored in a
		/// field here.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared static table, so the inherited Java.Lang.Object machinery does its
		/// field and method lookups against the Defines class. It is hidden from debugger displays
		/// and marked Advanced for editors because callers are not meant to use it directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the JNI class this binding was registered for, taken from _members. It stays the
		/// Defines class even when the runtime instance is a managed subclass with its own Java
		/// class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type paired with that JNI class in _members, which is the
		/// typeof(Defines) passed to the XAPeerMembers constructor, whatever the instance's runtime
		/// type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one returned through JNI. transfer says
		/// whether this wrapper takes over the caller's reference or must make its own with
		/// DoNotTransfer. No Java constructor runs on this path.
		/// </summary>
		protected Defines (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java Defines through its no-argument constructor, signature ()V. The base
		/// call builds the managed object with no Java peer. The steps below then create the peer,
		/// attach it and run the Java constructor, in that order.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Defines ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java peer was already attached during base
			// construction. Creating another would give one wrapper two Java objects, so the
			// constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object without running its constructor yet, and __r is a local
			// reference. Passing GetType() instead of typeof(Defines) lets a managed subclass
			// allocate its own registered Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Attaches the new Java object to this wrapper before its Java constructor runs, so
			// the managed peer is in place for FinishCreateInstance. TransferLocalRef makes the
			// wrapper own __r and release the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java ()V constructor on the object attached above. With null arguments
			// there is nothing to marshal.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The single lookup table for the Java Defines class, shared by every member above. Being
		/// static readonly, class_ref, the threshold properties and the constructor all see the
		/// same instance. The JNI name must match the Java class exactly or every lookup through it
		/// fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines", typeof (Defines));

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.HeaderKey']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$HeaderKey", DoNotGenerateAcw=true)]
		public sealed class HeaderKey : global::Java.Lang.Enum {

			/// <summary>
			/// Reads one static enum field from Java by its id and wraps it. In the RequestId id,
			/// the part before the dot is the field name. The rest, L...Defines$HeaderKey;, is the
			/// field's JNI type descriptor, which must match the Java declaration.
			/// </summary>
			static Defines.HeaderKey GetConstant (string id)
			{
				// GetObjectValue returns a fresh local reference to the field's current value.
				// Nothing is cached on the managed side, so every property access below repeats
				// this JNI read.
				var __v = _members.StaticFields.GetObjectValue (id);
				// TransferLocalRef hands that local reference to GetObject, which then releases
				// it. The caller gets a managed HeaderKey and has no JNI reference to clean up.
				return global::Java.Lang.Object.GetObject<Defines.HeaderKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Each constant property passes the Java field name from its Register attribute plus
			/// the enum's type descriptor. Renaming the C# property does not change the lookup, but
			/// the string must keep the Java spelling.
			/// </summary>
			[global::Android.Runtime.Register ("RequestId")]
			public static Defines.HeaderKey RequestId {
				get { return GetConstant ("RequestId.Lio/branch/referral/Defines$HeaderKey;"); }
			}

			[global::Android.Runtime.Register ("SendCloseRequest")]
			public static Defines.HeaderKey SendCloseRequest {
				get { return GetConstant ("SendCloseRequest.Lio/branch/referral/Defines$HeaderKey;"); }
			}

			/// <summary>
			/// Shadows Defines.class_ref and the inherited one, so code inside HeaderKey gets the
			/// Defines$HeaderKey class. The $ marks a nested class in JNI names.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points inherited member lookups at HeaderKey's own table rather than the outer
			/// Defines table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class HeaderKey was registered for, read from its own _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type paired with that class, typeof(Defines.HeaderKey).
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot construct a constant. Instances come
			/// from GetObject or GetArray wrapping a Java reference in GetConstant, ValueOf or
			/// Values.
			/// </summary>
			internal HeaderKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Returns the string produced by the Java getKey() method of this constant. That value
			/// lives on the Java side and is separate from the constant's name, which is what
			/// ValueOf expects.
			/// </summary>
			public unsafe string Key {
				[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "")]
				get {
					// InvokeAbstractObjectMethod dispatches virtually on the Java object, so a
					// constant-specific override of getKey is honoured. The result is a local
					// reference to a java.lang.String.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getKey.()Ljava/lang/String;", this, null);
					// Converts the Java string to a .NET string and, because of TransferLocalRef,
					// deletes the local reference. A null Java result comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Finds a constant by its exact Java name through the enum's static valueOf. Matching
			/// is case-sensitive and uses the Java name from the Register attribute, so
			/// ValueOf("RequestId") returns the RequestId constant.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$HeaderKey;", "")]
			public static unsafe Defines.HeaderKey ValueOf (string name)
			{
				// Creates a Java copy of name as a local reference. This method must free it,
				// which the finally block does.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// A one-slot argument array on the stack, matching the single String parameter
					// in the signature. stackalloc memory needs no freeing, and using it is why
					// the method is unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// A static call on the HeaderKey class. A name with no matching constant makes
					// Java's valueOf throw, and that exception surfaces in .NET after the finally
					// block has run.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$HeaderKey;", __args);
					// Wraps the returned constant, passing ownership of its local reference to
					// GetObject.
					return global::Java.Lang.Object.GetObject<Defines.HeaderKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on success and on exception alike, so the string reference from
					// NewString is always released. It is no longer needed once valueOf has
					// returned.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns every HeaderKey constant in the order of Java's values(), which is
			/// declaration order. Each call yields a new array.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$HeaderKey;", "")]
			public static unsafe Defines.HeaderKey[] Values ()
			{
				// The call takes no arguments, hence null. The result is a local reference to a
				// Java array.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$HeaderKey;", null);
				// GetArray copies the Java array into a managed array of HeaderKey wrappers and
				// releases the local reference. It returns System.Array, so the cast to
				// HeaderKey[] is needed.
				return (Defines.HeaderKey[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.HeaderKey));
			}

			/// <summary>
			/// Lookup table for Defines$HeaderKey. It is declared last but initialised before any
			/// HeaderKey static member reads it, because static field initialisers run before a
			/// type's static fields are first used.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$HeaderKey", typeof (Defines.HeaderKey));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.IntentKeys']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$IntentKeys", DoNotGenerateAcw=true)]
		public sealed class IntentKeys : global::Java.Lang.Enum {

			/// <summary>
			/// Reads the field the same way as HeaderKey.GetConstant, but against the IntentKeys
			/// table. Ids here must end in the Defines$IntentKeys descriptor; a HeaderKey
			/// descriptor would not match any field of this class.
			/// </summary>
			static Defines.IntentKeys GetConstant (string id)
			{
				var __v = _members.StaticFields.GetObjectValue (id);
				return global::Java.Lang.Object.GetObject<Defines.IntentKeys> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Five constants are exposed for IntentKeys. Each one does a separate JNI read of its
			/// static field on every access.
			/// </summary>
			[global::Android.Runtime.Register ("AutoDeepLinked")]
			public static Defines.IntentKeys AutoDeepLinked {
				get { return GetConstant ("AutoDeepLinked.Lio/branch/referral/Defines$IntentKeys;"); }
			}

			/// <summary>
			/// This IntentKeys.BranchData is a different Java field from Jsonkey.BranchData further
			/// down. The two share a name but differ in owning class and type descriptor, and the
			/// same holds for BranchLinkUsed.
			/// </summary>
			[global::Android.Runtime.Register ("BranchData")]
			public static Defines.IntentKeys BranchData {
				get { return GetConstant ("BranchData.Lio/branch/referral/Defines$IntentKeys;"); }
			}

			[global::Android.Runtime.Register ("BranchLinkUsed")]
			public static Defines.IntentKeys BranchLinkUsed {
				get { return GetConstant ("BranchLinkUsed.Lio/branch/referral/Defines$IntentKeys;"); }
			}

			[global::Android.Runtime.Register ("BranchURI")]
			public static Defines.IntentKeys BranchURI {
				get { return GetConstant ("BranchURI.Lio/branch/referral/Defines$IntentKeys;"); }
			}

			[global::Android.Runtime.Register ("ForceNewBranchSession")]
			public static Defines.IntentKeys ForceNewBranchSession {
				get { return GetConstant ("ForceNewBranchSession.Lio/branch/referral/Defines$IntentKeys;"); }
			}

			/// <summary>
			/// Handle of the Defines$IntentKeys class, shadowing the outer and inherited class_ref.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Sends inherited JNI member lookups to the IntentKeys table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class IntentKeys was registered for.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// typeof(Defines.IntentKeys), as recorded in the table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps an IntentKeys reference; transfer follows the same
			/// ownership rules as the outer Defines constructor.
			/// </summary>
			internal IntentKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Calls getKey() on the Java constant each time. The string is not cached, so repeated
			/// reads cross JNI again.
			/// </summary>
			public unsafe string Key {
				[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "")]
				get {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getKey.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Finds a constant by its exact Java name, for example
			/// ValueOf("ForceNewBranchSession"). The match is case-sensitive.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$IntentKeys;", "")]
			public static unsafe Defines.IntentKeys ValueOf (string name)
			{
				// Local reference to the Java copy of name, released in the finally block below.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$IntentKeys;", __args);
					return global::Java.Lang.Object.GetObject<Defines.IntentKeys> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees that reference whether valueOf returned or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All IntentKeys constants, as a new array in Java ordinal order.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$IntentKeys;", "")]
			public static unsafe Defines.IntentKeys[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$IntentKeys;", null);
				// GetArray wraps each element and releases the Java array's local reference. The
				// cast turns its System.Array result into IntentKeys[].
				return (Defines.IntentKeys[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.IntentKeys));
			}

			/// <summary>
			/// Table for Defines$IntentKeys, used by every IntentKeys member.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$IntentKeys", typeof (Defines.IntentKeys));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.Jsonkey']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$Jsonkey", DoNotGenerateAcw=true)]
		public sealed class Jsonkey : global::Java.Lang.Enum {

			/// <summary>
			/// Field reader for Jsonkey. Each of the well over a hundred constant properties below
			/// is a one-line call here, and every access does its own JNI static-field read and
			/// wrap.
			/// </summary>
			static Defines.Jsonkey GetConstant (string id)
			{
				var __v = _members.StaticFields.GetObjectValue (id);
				return global::Java.Lang.Object.GetObject<Defines.Jsonkey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The C# name Aaid differs from the Java field AAID. The Register attribute and the id
			/// string keep the Java spelling, and that spelling is what the JNI lookup uses.
			/// </summary>
			[global::Android.Runtime.Register ("AAID")]
			public static Defines.Jsonkey Aaid {
				get { return GetConstant ("AAID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AddressCity")]
			public static Defines.Jsonkey AddressCity {
				get { return GetConstant ("AddressCity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AddressCountry")]
			public static Defines.Jsonkey AddressCountry {
				get { return GetConstant ("AddressCountry.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AddressPostalCode")]
			public static Defines.Jsonkey AddressPostalCode {
				get { return GetConstant ("AddressPostalCode.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AddressRegion")]
			public static Defines.Jsonkey AddressRegion {
				get { return GetConstant ("AddressRegion.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AddressStreet")]
			public static Defines.Jsonkey AddressStreet {
				get { return GetConstant ("AddressStreet.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AdType")]
			public static Defines.Jsonkey AdType {
				get { return GetConstant ("AdType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AdvertisingIDs")]
			public static Defines.Jsonkey AdvertisingIDs {
				get { return GetConstant ("AdvertisingIDs.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Affiliation")]
			public static Defines.Jsonkey Affiliation {
				get { return GetConstant ("Affiliation.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Amount")]
			public static Defines.Jsonkey Amount {
				get { return GetConstant ("Amount.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AndroidAppLinkURL")]
			public static Defines.Jsonkey AndroidAppLinkURL {
				get { return GetConstant ("AndroidAppLinkURL.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AndroidDeepLinkPath")]
			public static Defines.Jsonkey AndroidDeepLinkPath {
				get { return GetConstant ("AndroidDeepLinkPath.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AndroidID")]
			public static Defines.Jsonkey AndroidID {
				get { return GetConstant ("AndroidID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AndroidPushIdentifier")]
			public static Defines.Jsonkey AndroidPushIdentifier {
				get { return GetConstant ("AndroidPushIdentifier.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Marked Obsolete, so C# callers get a compile-time warning. The getter still reads
			/// the Java field exactly like the others.
			/// </summary>
			[global::Android.Runtime.Register ("AndroidPushNotificationKey")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey AndroidPushNotificationKey {
				get { return GetConstant ("AndroidPushNotificationKey.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("APILevel")]
			public static Defines.Jsonkey APILevel {
				get { return GetConstant ("APILevel.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AppIdentifier")]
			public static Defines.Jsonkey AppIdentifier {
				get { return GetConstant ("AppIdentifier.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AppLinks")]
			public static Defines.Jsonkey AppLinks {
				get { return GetConstant ("AppLinks.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("AppVersion")]
			public static Defines.Jsonkey AppVersion {
				get { return GetConstant ("AppVersion.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field App_Store becomes the C# property AppStore. Only the C# name drops
			/// the underscore; the lookup id keeps it.
			/// </summary>
			[global::Android.Runtime.Register ("App_Store")]
			public static Defines.Jsonkey AppStore {
				get { return GetConstant ("App_Store.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BackgroundColor")]
			public static Defines.Jsonkey BackgroundColor {
				get { return GetConstant ("BackgroundColor.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BeginAfterID")]
			public static Defines.Jsonkey BeginAfterID {
				get { return GetConstant ("BeginAfterID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Obsolete, and distinct from IntentKeys.BranchData, because this id names the
			/// Defines$Jsonkey descriptor.
			/// </summary>
			[global::Android.Runtime.Register ("BranchData")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey BranchData {
				get { return GetConstant ("BranchData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchIdentity")]
			public static Defines.Jsonkey BranchIdentity {
				get { return GetConstant ("BranchIdentity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchKey")]
			public static Defines.Jsonkey BranchKey {
				get { return GetConstant ("BranchKey.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Obsolete. Like BranchData, it shares its name with an IntentKeys constant but reads
			/// a different Java field.
			/// </summary>
			[global::Android.Runtime.Register ("BranchLinkUsed")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey BranchLinkUsed {
				get { return GetConstant ("BranchLinkUsed.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewAction")]
			public static Defines.Jsonkey BranchViewAction {
				get { return GetConstant ("BranchViewAction.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewData")]
			public static Defines.Jsonkey BranchViewData {
				get { return GetConstant ("BranchViewData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewHtml")]
			public static Defines.Jsonkey BranchViewHtml {
				get { return GetConstant ("BranchViewHtml.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewID")]
			public static Defines.Jsonkey BranchViewID {
				get { return GetConstant ("BranchViewID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewNumOfUse")]
			public static Defines.Jsonkey BranchViewNumOfUse {
				get { return GetConstant ("BranchViewNumOfUse.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("BranchViewUrl")]
			public static Defines.Jsonkey BranchViewUrl {
				get { return GetConstant ("BranchViewUrl.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Underscored Java names such as Branch_Instrumentation and Branch_Round_Trip_Time map
			/// to C# names without underscores. The id strings must keep the underscores.
			/// </summary>
			[global::Android.Runtime.Register ("Branch_Instrumentation")]
			public static Defines.Jsonkey BranchInstrumentation {
				get { return GetConstant ("Branch_Instrumentation.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Branch_Round_Trip_Time")]
			public static Defines.Jsonkey BranchRoundTripTime {
				get { return GetConstant ("Branch_Round_Trip_Time.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Brand")]
			public static Defines.Jsonkey Brand {
				get { return GetConstant ("Brand.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Bucket and DefaultBucket are both obsolete here. The warning comes from the C#
			/// attribute only and does not change the JNI lookup.
			/// </summary>
			[global::Android.Runtime.Register ("Bucket")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey Bucket {
				get { return GetConstant ("Bucket.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CalculationType")]
			public static Defines.Jsonkey CalculationType {
				get { return GetConstant ("CalculationType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CanonicalIdentifier")]
			public static Defines.Jsonkey CanonicalIdentifier {
				get { return GetConstant ("CanonicalIdentifier.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CanonicalUrl")]
			public static Defines.Jsonkey CanonicalUrl {
				get { return GetConstant ("CanonicalUrl.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CenterLogo")]
			public static Defines.Jsonkey CenterLogo {
				get { return GetConstant ("CenterLogo.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ClickedReferrerTimeStamp")]
			public static Defines.Jsonkey ClickedReferrerTimeStamp {
				get { return GetConstant ("ClickedReferrerTimeStamp.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field Clicked_Branch_Link becomes the C# property ClickedBranchLink; the id
			/// keeps the underscores.
			/// </summary>
			[global::Android.Runtime.Register ("Clicked_Branch_Link")]
			public static Defines.Jsonkey ClickedBranchLink {
				get { return GetConstant ("Clicked_Branch_Link.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CodeColor")]
			public static Defines.Jsonkey CodeColor {
				get { return GetConstant ("CodeColor.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CommerceData")]
			public static Defines.Jsonkey CommerceData {
				get { return GetConstant ("CommerceData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Condition")]
			public static Defines.Jsonkey Condition {
				get { return GetConstant ("Condition.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ConnectionType")]
			public static Defines.Jsonkey ConnectionType {
				get { return GetConstant ("ConnectionType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentActionView")]
			public static Defines.Jsonkey ContentActionView {
				get { return GetConstant ("ContentActionView.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentAnalyticsMode")]
			public static Defines.Jsonkey ContentAnalyticsMode {
				get { return GetConstant ("ContentAnalyticsMode.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentData")]
			public static Defines.Jsonkey ContentData {
				get { return GetConstant ("ContentData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentDesc")]
			public static Defines.Jsonkey ContentDesc {
				get { return GetConstant ("ContentDesc.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentEvents")]
			public static Defines.Jsonkey ContentEvents {
				get { return GetConstant ("ContentEvents.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentExpiryTime")]
			public static Defines.Jsonkey ContentExpiryTime {
				get { return GetConstant ("ContentExpiryTime.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentImgUrl")]
			public static Defines.Jsonkey ContentImgUrl {
				get { return GetConstant ("ContentImgUrl.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentItems")]
			public static Defines.Jsonkey ContentItems {
				get { return GetConstant ("ContentItems.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentKeyWords")]
			public static Defines.Jsonkey ContentKeyWords {
				get { return GetConstant ("ContentKeyWords.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentNavPath")]
			public static Defines.Jsonkey ContentNavPath {
				get { return GetConstant ("ContentNavPath.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentPath")]
			public static Defines.Jsonkey ContentPath {
				get { return GetConstant ("ContentPath.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentSchema")]
			public static Defines.Jsonkey ContentSchema {
				get { return GetConstant ("ContentSchema.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentTitle")]
			public static Defines.Jsonkey ContentTitle {
				get { return GetConstant ("ContentTitle.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ContentType")]
			public static Defines.Jsonkey ContentType {
				get { return GetConstant ("ContentType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Country")]
			public static Defines.Jsonkey Country {
				get { return GetConstant ("Country.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Coupon")]
			public static Defines.Jsonkey Coupon {
				get { return GetConstant ("Coupon.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CPUType")]
			public static Defines.Jsonkey CPUType {
				get { return GetConstant ("CPUType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CreationSource")]
			public static Defines.Jsonkey CreationSource {
				get { return GetConstant ("CreationSource.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CreationTimestamp")]
			public static Defines.Jsonkey CreationTimestamp {
				get { return GetConstant ("CreationTimestamp.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Currency")]
			public static Defines.Jsonkey Currency {
				get { return GetConstant ("Currency.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CustomData")]
			public static Defines.Jsonkey CustomData {
				get { return GetConstant ("CustomData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("CustomerEventAlias")]
			public static Defines.Jsonkey CustomerEventAlias {
				get { return GetConstant ("CustomerEventAlias.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Jsonkey.Data and LinkParam.Data are separate constants of different Java enums. Each
			/// getter's descriptor selects the right one.
			/// </summary>
			[global::Android.Runtime.Register ("Data")]
			public static Defines.Jsonkey Data {
				get { return GetConstant ("Data.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Debug")]
			public static Defines.Jsonkey Debug {
				get { return GetConstant ("Debug.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DeepLinkPath")]
			public static Defines.Jsonkey DeepLinkPath {
				get { return GetConstant ("DeepLinkPath.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DefaultBucket")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey DefaultBucket {
				get { return GetConstant ("DefaultBucket.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Description")]
			public static Defines.Jsonkey Description {
				get { return GetConstant ("Description.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DeveloperIdentity")]
			public static Defines.Jsonkey DeveloperIdentity {
				get { return GetConstant ("DeveloperIdentity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DeviceBuildId")]
			public static Defines.Jsonkey DeviceBuildId {
				get { return GetConstant ("DeviceBuildId.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DeviceCarrier")]
			public static Defines.Jsonkey DeviceCarrier {
				get { return GetConstant ("DeviceCarrier.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Direction")]
			public static Defines.Jsonkey Direction {
				get { return GetConstant ("Direction.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("DisableAdNetworkCallouts")]
			public static Defines.Jsonkey DisableAdNetworkCallouts {
				get { return GetConstant ("DisableAdNetworkCallouts.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Environment")]
			public static Defines.Jsonkey Environment {
				get { return GetConstant ("Environment.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Event")]
			public static Defines.Jsonkey Event {
				get { return GetConstant ("Event.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("EventData")]
			public static Defines.Jsonkey EventData {
				get { return GetConstant ("EventData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Expiration")]
			public static Defines.Jsonkey Expiration {
				get { return GetConstant ("Expiration.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// External_Intent_Extra and External_Intent_URI keep their underscores in the ids,
			/// while the C# names are joined.
			/// </summary>
			[global::Android.Runtime.Register ("External_Intent_Extra")]
			public static Defines.Jsonkey ExternalIntentExtra {
				get { return GetConstant ("External_Intent_Extra.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("External_Intent_URI")]
			public static Defines.Jsonkey ExternalIntentURI {
				get { return GetConstant ("External_Intent_URI.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("FaceBookAppLinkChecked")]
			public static Defines.Jsonkey FaceBookAppLinkChecked {
				get { return GetConstant ("FaceBookAppLinkChecked.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("FireAdId")]
			public static Defines.Jsonkey FireAdId {
				get { return GetConstant ("FireAdId.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("FirstInstallTime")]
			public static Defines.Jsonkey FirstInstallTime {
				get { return GetConstant ("FirstInstallTime.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("GoogleAdvertisingID")]
			public static Defines.Jsonkey GoogleAdvertisingID {
				get { return GetConstant ("GoogleAdvertisingID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("GooglePlayInstallReferrer")]
			public static Defines.Jsonkey GooglePlayInstallReferrer {
				get { return GetConstant ("GooglePlayInstallReferrer.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("GoogleSearchInstallReferrer")]
			public static Defines.Jsonkey GoogleSearchInstallReferrer {
				get { return GetConstant ("GoogleSearchInstallReferrer.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Google_Play_Store")]
			public static Defines.Jsonkey GooglePlayStore {
				// The underscored store-name constants here and further down follow the same
				// pattern: the Java field name with underscores goes in the id, and the joined
				// form is the C# property.
				get { return GetConstant ("Google_Play_Store.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("HardwareID")]
			public static Defines.Jsonkey HardwareID {
				get { return GetConstant ("HardwareID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("HardwareIDType")]
			public static Defines.Jsonkey HardwareIDType {
				get { return GetConstant ("HardwareIDType.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("HardwareIDTypeRandom")]
			public static Defines.Jsonkey HardwareIDTypeRandom {
				get { return GetConstant ("HardwareIDTypeRandom.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("HardwareIDTypeVendor")]
			public static Defines.Jsonkey HardwareIDTypeVendor {
				get { return GetConstant ("HardwareIDTypeVendor.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Huawei_App_Gallery")]
			public static Defines.Jsonkey HuaweiAppGallery {
				get { return GetConstant ("Huawei_App_Gallery.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Identity")]
			public static Defines.Jsonkey Identity {
				get { return GetConstant ("Identity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ImageCaptions")]
			public static Defines.Jsonkey ImageCaptions {
				get { return GetConstant ("ImageCaptions.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ImageFormat")]
			public static Defines.Jsonkey ImageFormat {
				get { return GetConstant ("ImageFormat.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("InitialReferrer")]
			public static Defines.Jsonkey InitialReferrer {
				get { return GetConstant ("InitialReferrer.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("InstallBeginTimeStamp")]
			public static Defines.Jsonkey InstallBeginTimeStamp {
				get { return GetConstant ("InstallBeginTimeStamp.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("InstallMetadata")]
			public static Defines.Jsonkey InstallMetadata {
				get { return GetConstant ("InstallMetadata.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Instant")]
			public static Defines.Jsonkey Instant {
				get { return GetConstant ("Instant.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("InstantApp")]
			public static Defines.Jsonkey InstantApp {
				get { return GetConstant ("InstantApp.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("InstantDeepLinkSession")]
			public static Defines.Jsonkey InstantDeepLinkSession {
				get { return GetConstant ("InstantDeepLinkSession.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("IsFirstSession")]
			public static Defines.Jsonkey IsFirstSession {
				get { return GetConstant ("IsFirstSession.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("IsFullAppConv")]
			public static Defines.Jsonkey IsFullAppConv {
				get { return GetConstant ("IsFullAppConv.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("IsHardwareIDReal")]
			public static Defines.Jsonkey IsHardwareIDReal {
				get { return GetConstant ("IsHardwareIDReal.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Language")]
			public static Defines.Jsonkey Language {
				get { return GetConstant ("Language.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LastUpdateTime")]
			public static Defines.Jsonkey LastUpdateTime {
				get { return GetConstant ("LastUpdateTime.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field Last_Round_Trip_Time becomes the C# property LastRoundTripTime.
			/// </summary>
			[global::Android.Runtime.Register ("Last_Round_Trip_Time")]
			public static Defines.Jsonkey LastRoundTripTime {
				get { return GetConstant ("Last_Round_Trip_Time.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LATDAttributionWindow")]
			public static Defines.Jsonkey LATDAttributionWindow {
				get { return GetConstant ("LATDAttributionWindow.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Latitude")]
			public static Defines.Jsonkey Latitude {
				get { return GetConstant ("Latitude.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LATVal")]
			public static Defines.Jsonkey LATVal {
				get { return GetConstant ("LATVal.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Length")]
			public static Defines.Jsonkey Length {
				get { return GetConstant ("Length.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LimitedAdTracking")]
			public static Defines.Jsonkey LimitedAdTracking {
				get { return GetConstant ("LimitedAdTracking.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// This Java field starts with a lower-case letter while the C# property is
			/// capitalised. The id, and any ValueOf call, must use the lower-case Java name.
			/// </summary>
			[global::Android.Runtime.Register ("limitFacebookTracking")]
			public static Defines.Jsonkey LimitFacebookTracking {
				get { return GetConstant ("limitFacebookTracking.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Link")]
			public static Defines.Jsonkey Link {
				get { return GetConstant ("Link.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LinkClickID")]
			public static Defines.Jsonkey LinkClickID {
				get { return GetConstant ("LinkClickID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LinkIdentifier")]
			public static Defines.Jsonkey LinkIdentifier {
				get { return GetConstant ("LinkIdentifier.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Locale")]
			public static Defines.Jsonkey Locale {
				get { return GetConstant ("Locale.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LocalIP")]
			public static Defines.Jsonkey LocalIP {
				get { return GetConstant ("LocalIP.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("LocallyIndexable")]
			public static Defines.Jsonkey LocallyIndexable {
				get { return GetConstant ("LocallyIndexable.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Location")]
			public static Defines.Jsonkey Location {
				get { return GetConstant ("Location.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Longitude")]
			public static Defines.Jsonkey Longitude {
				get { return GetConstant ("Longitude.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Margin")]
			public static Defines.Jsonkey Margin {
				get { return GetConstant ("Margin.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Metadata")]
			public static Defines.Jsonkey Metadata {
				get { return GetConstant ("Metadata.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Model")]
			public static Defines.Jsonkey Model {
				get { return GetConstant ("Model.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Name")]
			public static Defines.Jsonkey Name {
				get { return GetConstant ("Name.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("NativeApp")]
			public static Defines.Jsonkey NativeApp {
				get { return GetConstant ("NativeApp.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("OpenAdvertisingID")]
			public static Defines.Jsonkey OpenAdvertisingID {
				get { return GetConstant ("OpenAdvertisingID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("OriginalInstallTime")]
			public static Defines.Jsonkey OriginalInstallTime {
				get { return GetConstant ("OriginalInstallTime.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field OS becomes the C# property Os, so ValueOf still needs "OS".
			/// </summary>
			[global::Android.Runtime.Register ("OS")]
			public static Defines.Jsonkey Os {
				get { return GetConstant ("OS.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("OSVersionAndroid")]
			public static Defines.Jsonkey OSVersionAndroid {
				get { return GetConstant ("OSVersionAndroid.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Params")]
			public static Defines.Jsonkey Params {
				get { return GetConstant ("Params.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PartnerData")]
			public static Defines.Jsonkey PartnerData {
				get { return GetConstant ("PartnerData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// This is a Jsonkey constant. It is not related to RequestPath.Path, which is an
			/// instance getter.
			/// </summary>
			[global::Android.Runtime.Register ("Path")]
			public static Defines.Jsonkey Path {
				get { return GetConstant ("Path.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PlayAutoInstalls")]
			public static Defines.Jsonkey PlayAutoInstalls {
				get { return GetConstant ("PlayAutoInstalls.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PluginName")]
			public static Defines.Jsonkey PluginName {
				get { return GetConstant ("PluginName.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PluginVersion")]
			public static Defines.Jsonkey PluginVersion {
				get { return GetConstant ("PluginVersion.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Prefix")]
			public static Defines.Jsonkey Prefix {
				get { return GetConstant ("Prefix.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PreviousUpdateTime")]
			public static Defines.Jsonkey PreviousUpdateTime {
				get { return GetConstant ("PreviousUpdateTime.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Price")]
			public static Defines.Jsonkey Price {
				get { return GetConstant ("Price.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PriceCurrency")]
			public static Defines.Jsonkey PriceCurrency {
				get { return GetConstant ("PriceCurrency.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ProductBrand")]
			public static Defines.Jsonkey ProductBrand {
				get { return GetConstant ("ProductBrand.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ProductCategory")]
			public static Defines.Jsonkey ProductCategory {
				get { return GetConstant ("ProductCategory.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ProductName")]
			public static Defines.Jsonkey ProductName {
				get { return GetConstant ("ProductName.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ProductVariant")]
			public static Defines.Jsonkey ProductVariant {
				get { return GetConstant ("ProductVariant.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("PublicallyIndexable")]
			public static Defines.Jsonkey PublicallyIndexable {
				get { return GetConstant ("PublicallyIndexable.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("QRCodeBranchKey")]
			public static Defines.Jsonkey QRCodeBranchKey {
				get { return GetConstant ("QRCodeBranchKey.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("QRCodeData")]
			public static Defines.Jsonkey QRCodeData {
				get { return GetConstant ("QRCodeData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("QRCodeResponseString")]
			public static Defines.Jsonkey QRCodeResponseString {
				get { return GetConstant ("QRCodeResponseString.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("QRCodeSettings")]
			public static Defines.Jsonkey QRCodeSettings {
				get { return GetConstant ("QRCodeSettings.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("QRCodeTag")]
			public static Defines.Jsonkey QRCodeTag {
				get { return GetConstant ("QRCodeTag.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Quantity")]
			public static Defines.Jsonkey Quantity {
				get { return GetConstant ("Quantity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field Queue_Wait_Time becomes the C# property QueueWaitTime; the id keeps
			/// the Java spelling.
			/// </summary>
			[global::Android.Runtime.Register ("Queue_Wait_Time")]
			public static Defines.Jsonkey QueueWaitTime {
				get { return GetConstant ("Queue_Wait_Time.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("RandomizedBundleToken")]
			public static Defines.Jsonkey RandomizedBundleToken {
				get { return GetConstant ("RandomizedBundleToken.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("RandomizedDeviceToken")]
			public static Defines.Jsonkey RandomizedDeviceToken {
				get { return GetConstant ("RandomizedDeviceToken.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Rating")]
			public static Defines.Jsonkey Rating {
				get { return GetConstant ("Rating.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("RatingAverage")]
			public static Defines.Jsonkey RatingAverage {
				get { return GetConstant ("RatingAverage.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("RatingCount")]
			public static Defines.Jsonkey RatingCount {
				get { return GetConstant ("RatingCount.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("RatingMax")]
			public static Defines.Jsonkey RatingMax {
				get { return GetConstant ("RatingMax.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Obsolete. As with the other deprecated constants, the warning affects only C#
			/// callers.
			/// </summary>
			[global::Android.Runtime.Register ("ReferralCode")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.Jsonkey ReferralCode {
				get { return GetConstant ("ReferralCode.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferralLink")]
			public static Defines.Jsonkey ReferralLink {
				get { return GetConstant ("ReferralLink.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferrerExtraGclidParam")]
			public static Defines.Jsonkey ReferrerExtraGclidParam {
				get { return GetConstant ("ReferrerExtraGclidParam.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferrerGclid")]
			public static Defines.Jsonkey ReferrerGclid {
				get { return GetConstant ("ReferrerGclid.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferringBranchIdentity")]
			public static Defines.Jsonkey ReferringBranchIdentity {
				get { return GetConstant ("ReferringBranchIdentity.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferringData")]
			public static Defines.Jsonkey ReferringData {
				get { return GetConstant ("ReferringData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ReferringLink")]
			public static Defines.Jsonkey ReferringLink {
				get { return GetConstant ("ReferringLink.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Revenue")]
			public static Defines.Jsonkey Revenue {
				get { return GetConstant ("Revenue.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Samsung_Galaxy_Store")]
			public static Defines.Jsonkey SamsungGalaxyStore {
				get { return GetConstant ("Samsung_Galaxy_Store.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ScreenDpi")]
			public static Defines.Jsonkey ScreenDpi {
				get { return GetConstant ("ScreenDpi.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ScreenHeight")]
			public static Defines.Jsonkey ScreenHeight {
				get { return GetConstant ("ScreenHeight.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ScreenWidth")]
			public static Defines.Jsonkey ScreenWidth {
				get { return GetConstant ("ScreenWidth.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// The Java field SDK becomes the C# property Sdk, and further down SKU becomes Sku. In
			/// both cases the upper-case Java name is the one JNI and ValueOf accept.
			/// </summary>
			[global::Android.Runtime.Register ("SDK")]
			public static Defines.Jsonkey Sdk {
				get { return GetConstant ("SDK.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("SdkVersion")]
			public static Defines.Jsonkey SdkVersion {
				get { return GetConstant ("SdkVersion.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("SearchQuery")]
			public static Defines.Jsonkey SearchQuery {
				get { return GetConstant ("SearchQuery.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("SessionID")]
			public static Defines.Jsonkey SessionID {
				get { return GetConstant ("SessionID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("SharedLink")]
			public static Defines.Jsonkey SharedLink {
				get { return GetConstant ("SharedLink.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ShareError")]
			public static Defines.Jsonkey ShareError {
				get { return GetConstant ("ShareError.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Shipping")]
			public static Defines.Jsonkey Shipping {
				get { return GetConstant ("Shipping.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("SKU")]
			public static Defines.Jsonkey Sku {
				get { return GetConstant ("SKU.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Tax")]
			public static Defines.Jsonkey Tax {
				get { return GetConstant ("Tax.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Total")]
			public static Defines.Jsonkey Total {
				get { return GetConstant ("Total.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("TrackingDisabled")]
			public static Defines.Jsonkey TrackingDisabled {
				get { return GetConstant ("TrackingDisabled.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("TransactionID")]
			public static Defines.Jsonkey TransactionID {
				get { return GetConstant ("TransactionID.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Within Jsonkey, this property named Type hides System.Type for simple-name lookup.
			/// That is why ThresholdType below spells out global::System.Type.
			/// </summary>
			[global::Android.Runtime.Register ("Type")]
			public static Defines.Jsonkey Type {
				get { return GetConstant ("Type.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UIMode")]
			public static Defines.Jsonkey UIMode {
				get { return GetConstant ("UIMode.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UnidentifiedDevice")]
			public static Defines.Jsonkey UnidentifiedDevice {
				get { return GetConstant ("UnidentifiedDevice.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Unique")]
			public static Defines.Jsonkey Unique {
				get { return GetConstant ("Unique.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Update")]
			public static Defines.Jsonkey Update {
				get { return GetConstant ("Update.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("URIScheme")]
			public static Defines.Jsonkey URIScheme {
				get { return GetConstant ("URIScheme.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("URLSource")]
			public static Defines.Jsonkey URLSource {
				get { return GetConstant ("URLSource.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UserAgent")]
			public static Defines.Jsonkey UserAgent {
				get { return GetConstant ("UserAgent.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UserData")]
			public static Defines.Jsonkey UserData {
				get { return GetConstant ("UserData.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UTMCampaign")]
			public static Defines.Jsonkey UTMCampaign {
				get { return GetConstant ("UTMCampaign.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("UTMMedium")]
			public static Defines.Jsonkey UTMMedium {
				get { return GetConstant ("UTMMedium.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("ViewList")]
			public static Defines.Jsonkey ViewList {
				get { return GetConstant ("ViewList.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Width")]
			public static Defines.Jsonkey Width {
				get { return GetConstant ("Width.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("WiFi")]
			public static Defines.Jsonkey WiFi {
				get { return GetConstant ("WiFi.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			[global::Android.Runtime.Register ("Xiaomi_Get_Apps")]
			public static Defines.Jsonkey XiaomiGetApps {
				get { return GetConstant ("Xiaomi_Get_Apps.Lio/branch/referral/Defines$Jsonkey;"); }
			}

			/// <summary>
			/// Handle of the Defines$Jsonkey class, read from Jsonkey's table.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inherited lookups go through the Jsonkey table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class recorded for Jsonkey.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Declared as global::System.Type because an unqualified Type here would bind to the
			/// Jsonkey.Type constant property, not the framework type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapper constructor used by GetObject and GetArray; it is not reachable from outside
			/// the assembly.
			/// </summary>
			internal Jsonkey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Calls Java getKey() on the constant. For renamed constants such as Aaid, this string
			/// is whatever the Java side returns, not the C# name.
			/// </summary>
			public unsafe string Key {
				[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "")]
				get {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getKey.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Accepts Java constant names only. ValueOf("App_Store") returns the constant exposed
			/// as AppStore, because the C# spelling is not the Java name.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$Jsonkey;", "")]
			public static unsafe Defines.Jsonkey ValueOf (string name)
			{
				// Java string for the name, freed in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// A static valueOf call on the Jsonkey class with the one-slot argument array.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$Jsonkey;", __args);
					return global::Java.Lang.Object.GetObject<Defines.Jsonkey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released even if valueOf throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All Jsonkey constants as one new managed array in Java ordinal order. It costs one
			/// static call rather than one field read per constant property.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$Jsonkey;", "")]
			public static unsafe Defines.Jsonkey[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$Jsonkey;", null);
				// GetArray wraps every element and frees the Java array's local reference. The
				// cast converts its System.Array result.
				return (Defines.Jsonkey[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.Jsonkey));
			}

			/// <summary>
			/// Lookup table for Defines$Jsonkey. Every Jsonkey id above must end in this class's
			/// descriptor.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$Jsonkey", typeof (Defines.Jsonkey));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.LinkParam']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$LinkParam", DoNotGenerateAcw=true)]
		public sealed class LinkParam : global::Java.Lang.Enum {

			/// <summary>
			/// Reads a LinkParam constant from its Java static field, using the same id format with
			/// the Defines$LinkParam descriptor.
			/// </summary>
			static Defines.LinkParam GetConstant (string id)
			{
				var __v = _members.StaticFields.GetObjectValue (id);
				return global::Java.Lang.Object.GetObject<Defines.LinkParam> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("Alias")]
			public static Defines.LinkParam Alias {
				get { return GetConstant ("Alias.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Campaign")]
			public static Defines.LinkParam Campaign {
				get { return GetConstant ("Campaign.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Channel")]
			public static Defines.LinkParam Channel {
				get { return GetConstant ("Channel.Lio/branch/referral/Defines$LinkParam;"); }
			}

			/// <summary>
			/// Separate from Jsonkey.Data; the descriptor picks the LinkParam field.
			/// </summary>
			[global::Android.Runtime.Register ("Data")]
			public static Defines.LinkParam Data {
				get { return GetConstant ("Data.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Duration")]
			public static Defines.LinkParam Duration {
				get { return GetConstant ("Duration.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Feature")]
			public static Defines.LinkParam Feature {
				get { return GetConstant ("Feature.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Stage")]
			public static Defines.LinkParam Stage {
				get { return GetConstant ("Stage.Lio/branch/referral/Defines$LinkParam;"); }
			}

			[global::Android.Runtime.Register ("Tags")]
			public static Defines.LinkParam Tags {
				get { return GetConstant ("Tags.Lio/branch/referral/Defines$LinkParam;"); }
			}

			/// <summary>
			/// LinkParam also has a Type property, so ThresholdType below again uses
			/// global::System.Type.
			/// </summary>
			[global::Android.Runtime.Register ("Type")]
			public static Defines.LinkParam Type {
				get { return GetConstant ("Type.Lio/branch/referral/Defines$LinkParam;"); }
			}

			/// <summary>
			/// The Java field URL becomes the C# property Url, so ValueOf needs "URL".
			/// </summary>
			[global::Android.Runtime.Register ("URL")]
			public static Defines.LinkParam Url {
				get { return GetConstant ("URL.Lio/branch/referral/Defines$LinkParam;"); }
			}

			/// <summary>
			/// Handle of the Defines$LinkParam class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inherited lookups go through the LinkParam table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class recorded for LinkParam.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// typeof(Defines.LinkParam), written with global::System.Type because of the Type
			/// constant above.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only when the runtime wraps a LinkParam reference, as in the other enums.
			/// </summary>
			internal LinkParam (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java getKey() result for this LinkParam constant. It is converted, and its
			/// reference freed, on each call.
			/// </summary>
			public unsafe string Key {
				[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "")]
				get {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getKey.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Finds a constant by its exact Java name; ValueOf("Channel") returns the Channel
			/// constant.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$LinkParam;", "")]
			public static unsafe Defines.LinkParam ValueOf (string name)
			{
				// Local Java string for the name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$LinkParam;", __args);
					return global::Java.Lang.Object.GetObject<Defines.LinkParam> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed on every exit path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All LinkParam constants in Java ordinal order.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$LinkParam;", "")]
			public static unsafe Defines.LinkParam[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$LinkParam;", null);
				// Elements are wrapped and the array reference is released by GetArray.
				return (Defines.LinkParam[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.LinkParam));
			}

			/// <summary>
			/// Table for Defines$LinkParam.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$LinkParam", typeof (Defines.LinkParam));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.PreinstallKey']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$PreinstallKey", DoNotGenerateAcw=true)]
		public sealed class PreinstallKey : global::Java.Lang.Enum {

			/// <summary>
			/// Field reader for PreinstallKey, whose Java constant names are lower-case.
			/// </summary>
			static Defines.PreinstallKey GetConstant (string id)
			{
				var __v = _members.StaticFields.GetObjectValue (id);
				return global::Java.Lang.Object.GetObject<Defines.PreinstallKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The Java field campaign is exposed as the C# property Campaign. The id and any
			/// ValueOf call must use the lower-case campaign.
			/// </summary>
			[global::Android.Runtime.Register ("campaign")]
			public static Defines.PreinstallKey Campaign {
				get { return GetConstant ("campaign.Lio/branch/referral/Defines$PreinstallKey;"); }
			}

			/// <summary>
			/// Same pattern as Campaign: the Java field is partner, the C# property is Partner.
			/// </summary>
			[global::Android.Runtime.Register ("partner")]
			public static Defines.PreinstallKey Partner {
				get { return GetConstant ("partner.Lio/branch/referral/Defines$PreinstallKey;"); }
			}

			/// <summary>
			/// Handle of the Defines$PreinstallKey class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inherited lookups go through the PreinstallKey table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class recorded for PreinstallKey.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// typeof(Defines.PreinstallKey), as recorded in the table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only when the runtime wraps a PreinstallKey reference.
			/// </summary>
			internal PreinstallKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java getKey() result, which is independent of the lower-case constant name.
			/// </summary>
			public unsafe string Key {
				[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "")]
				get {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getKey.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Expects the Java names exactly as spelled in the Register attributes above, campaign
			/// or partner. ValueOf("Campaign") is matched case-sensitively against those names.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$PreinstallKey;", "")]
			public static unsafe Defines.PreinstallKey ValueOf (string name)
			{
				// Local Java string for the name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$PreinstallKey;", __args);
					return global::Java.Lang.Object.GetObject<Defines.PreinstallKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released whether valueOf returned or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// The exposed PreinstallKey constants in Java ordinal order.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$PreinstallKey;", "")]
			public static unsafe Defines.PreinstallKey[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$PreinstallKey;", null);
				return (Defines.PreinstallKey[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.PreinstallKey));
			}

			/// <summary>
			/// Table for Defines$PreinstallKey.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$PreinstallKey", typeof (Defines.PreinstallKey));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.branch.referral']/class[@name='Defines.RequestPath']"
		[global::Android.Runtime.Register ("io/branch/referral/Defines$RequestPath", DoNotGenerateAcw=true)]
		public sealed class RequestPath : global::Java.Lang.Enum {

			/// <summary>
			/// Field reader for RequestPath, using ids that end in the Defines$RequestPath
			/// descriptor.
			/// </summary>
			static Defines.RequestPath GetConstant (string id)
			{
				var __v = _members.StaticFields.GetObjectValue (id);
				return global::Java.Lang.Object.GetObject<Defines.RequestPath> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("CompletedAction")]
			public static Defines.RequestPath CompletedAction {
				get { return GetConstant ("CompletedAction.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("ContentEvent")]
			public static Defines.RequestPath ContentEvent {
				get { return GetConstant ("ContentEvent.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("GetApp")]
			public static Defines.RequestPath GetApp {
				get { return GetConstant ("GetApp.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("GetCPID")]
			public static Defines.RequestPath GetCPID {
				get { return GetConstant ("GetCPID.Lio/branch/referral/Defines$RequestPath;"); }
			}

			/// <summary>
			/// GetCreditHistory, GetCredits and RedeemRewards are obsolete here, but they still
			/// resolve their Java fields on access.
			/// </summary>
			[global::Android.Runtime.Register ("GetCreditHistory")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.RequestPath GetCreditHistory {
				get { return GetConstant ("GetCreditHistory.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("GetCredits")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.RequestPath GetCredits {
				get { return GetConstant ("GetCredits.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("GetLATD")]
			public static Defines.RequestPath GetLATD {
				get { return GetConstant ("GetLATD.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("GetURL")]
			public static Defines.RequestPath GetURL {
				get { return GetConstant ("GetURL.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("IdentifyUser")]
			public static Defines.RequestPath IdentifyUser {
				get { return GetConstant ("IdentifyUser.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("Logout")]
			public static Defines.RequestPath Logout {
				get { return GetConstant ("Logout.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("QRCode")]
			public static Defines.RequestPath QRCode {
				get { return GetConstant ("QRCode.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("RedeemRewards")]
			[global::System.Obsolete ("deprecated")]
			public static Defines.RequestPath RedeemRewards {
				get { return GetConstant ("RedeemRewards.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("RegisterClose")]
			public static Defines.RequestPath RegisterClose {
				get { return GetConstant ("RegisterClose.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("RegisterInstall")]
			public static Defines.RequestPath RegisterInstall {
				get { return GetConstant ("RegisterInstall.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("RegisterOpen")]
			public static Defines.RequestPath RegisterOpen {
				get { return GetConstant ("RegisterOpen.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("TrackCustomEvent")]
			public static Defines.RequestPath TrackCustomEvent {
				get { return GetConstant ("TrackCustomEvent.Lio/branch/referral/Defines$RequestPath;"); }
			}

			[global::Android.Runtime.Register ("TrackStandardEvent")]
			public static Defines.RequestPath TrackStandardEvent {
				get { return GetConstant ("TrackStandardEvent.Lio/branch/referral/Defines$RequestPath;"); }
			}

			/// <summary>
			/// Handle of the Defines$RequestPath class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inherited lookups go through the RequestPath table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class recorded for RequestPath.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// typeof(Defines.RequestPath), as recorded in the table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only when the runtime wraps a RequestPath reference.
			/// </summary>
			internal RequestPath (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Unlike the other enums, RequestPath exposes getPath() rather than getKey(), and the
			/// property is named Path to match.
			/// </summary>
			public unsafe string Path {
				[global::Android.Runtime.Register ("getPath", "()Ljava/lang/String;", "")]
				get {
					// A virtual call of getPath on the Java constant, returning a local
					// java.lang.String reference.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPath.()Ljava/lang/String;", this, null);
					// Converted to a .NET string with the reference released; a null result stays
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Finds a constant by its exact Java name, for example ValueOf("RegisterOpen"). A
			/// value returned by Path is not a valid argument unless it equals a constant name.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/branch/referral/Defines$RequestPath;", "")]
			public static unsafe Defines.RequestPath ValueOf (string name)
			{
				// Local Java string for the name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/branch/referral/Defines$RequestPath;", __args);
					return global::Java.Lang.Object.GetObject<Defines.RequestPath> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed on every exit path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All RequestPath constants in Java ordinal order, as a new array.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/branch/referral/Defines$RequestPath;", "")]
			public static unsafe Defines.RequestPath[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/branch/referral/Defines$RequestPath;", null);
				// GetArray wraps each element and releases the array reference; the cast gives
				// RequestPath[].
				return (Defines.RequestPath[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Defines.RequestPath));
			}

			/// <summary>
			/// Table for Defines$RequestPath, used by every RequestPath member.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/Defines$RequestPath", typeof (Defines.RequestPath));
		}
	}
}
