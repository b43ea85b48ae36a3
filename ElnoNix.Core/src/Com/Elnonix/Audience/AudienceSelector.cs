/*
 * Lets managed code read, build and evaluate a Java audience-selector object through JNI. It also
 * wraps the selector's builder, a companion object that holds the factory methods, and a
 * miss-behavior enum. Each managed type keeps a static JniPeerMembers table tied to one JNI class
 * name. Each call into Java names its target by a "name.signature" key in that table. Java results
 * arrive as local references that the wrapping calls take over through TransferLocalRef, and Java
 * strings and lists created here for arguments are deleted in finally blocks. The usual order is
 * Companion.NewBuilder, then chained Builder setters, then Build, then property reads or
 * EvaluateAsPendingResult on the finished selector.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Audience {
	/// <summary>
	/// <para>Audience selector.</para>
	/// <para>The audience selector can be created by using <c><see cref="com.elnonix.audience.AudienceSelector.Builder" /></c> or by inflating the schema with <c><see cref="com.elnonix.audience.AudienceSelector.fromJson(com.elnonix.json.JsonValue)" /></c>.</para>
	/// <para>
	/// <para>Builder example:</para>
	/// <para>
	/// <para><c><see cref="com.elnonix.audience.AudienceSelector" /></c> selector = <c><see cref="com.elnonix.audience.AudienceSelector.newBuilder()" /></c>.setNewUser(false).build();</para>
	/// </para>
	/// <para></para>
	/// <para>JSON example:</para>
	/// <para>
	/// <para><c><see cref="com.elnonix.audience.AudienceSelector" /></c> selector = <c><see cref="com.elnonix.audience.AudienceSelector.fromJson(com.elnonix.json.JsonValue)" /></c>;</para>
	/// </para>
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/audience/AudienceSelector", DoNotGenerateAcw=true)]
	public sealed class AudienceSelector : global::Java.Lang.Object, global::ElnoNix.Json.IJsonSerializable {
		/// <summary>
		/// Returns the raw JNI handle of the audience-selector Java class as resolved by _members.
		/// The new modifier hides the inherited class_ref, so code that asks this type for its
		/// class gets the selector's class and not a base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Interface trimming is safe.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this type's own table means the base Java.Lang.Object resolves members for
			// these instances against the audience-selector JNI class. Returning a base class's
			// table would make every "name.signature" lookup below search the wrong class.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2066:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source parameter type can\'t be validated statically.", Justification = "Interface trimming is safe.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType name the Java class and managed type these members
			// were bound against. Both read the same _members table, which keeps them consistent
			// with each other and with JniPeerMembers.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source value must be statically determined.", Justification = "Interface trimming is safe.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This internal constructor is the only one the type declares, and it wraps an existing
		/// Java reference. Managed code therefore gets selectors when the runtime wraps an object
		/// returned from Java, such as the results of Builder.Build or Companion.FromJson. The
		/// transfer argument tells the base class whether to take over the handle or only to
		/// reference it.
		/// </summary>
		internal AudienceSelector (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// <para>The set of ISO 639 languages tags.</para>
		/// </summary>
		/// <returns>
		/// <para>The locales.</para>
		/// </returns>
		public unsafe global::System.Collections.Generic.IList<string> LanguageTags {
			[global::Android.Runtime.Register ("getLanguageTags", "()Ljava/util/List;", "")]
			get {
				// The key joins the Java method name with its JNI signature, and _members caches
				// the method ID under it. The text must match the Java declaration exactly, or the
				// lookup fails at call time with a Java NoSuchMethodError instead of at compile
				// time.
				const string __id = "getLanguageTags.()Ljava/util/List;";
				// The getter takes no parameters, so null is passed for the argument block.
				// Nonvirtual invocation runs the Java class's own getLanguageTags on this
				// instance, which fits a sealed wrapper.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the returned java.util.List as an IList of strings and takes
				// over the local reference. Element reads then go through JNI to the Java list, so
				// every index costs a crossing, and a loop that reads many times should copy the
				// items out first.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The location opt-in requirement.</para>
		/// </summary>
		/// <returns>
		/// <para>The location opt-in or <c>null</c> if not set.</para>
		/// </returns>
		public unsafe global::Java.Lang.Boolean LocationOptIn {
			[global::Android.Runtime.Register ("getLocationOptIn", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getLocationOptIn.()Ljava/lang/Boolean;";
				// The result is a java.lang.Boolean object and not a primitive, so it has three
				// states: null, true and false. Callers must check for null before they unwrap it
				// to a C# bool.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject wraps the local reference in a Java.Lang.Boolean peer and frees the
				// local reference under TransferLocalRef. A null Java result becomes a managed
				// null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The new user requirement.</para>
		/// </summary>
		/// <returns>
		/// <para>The new user requirement or <c>null</c> to bypass.</para>
		/// </returns>
		public unsafe global::Java.Lang.Boolean NewUser {
			[global::Android.Runtime.Register ("getNewUser", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getNewUser.()Ljava/lang/Boolean;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Builder.SetNewUser takes a plain bool, so the builder has no way to store null
				// here. Only true or false can be set through that path.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The notifications opt-in requirement.</para>
		/// </summary>
		/// <returns>
		/// <para>The notification opt-in or <c>null</c> if not set.</para>
		/// </returns>
		public unsafe global::Java.Lang.Boolean NotificationsOptIn {
			[global::Android.Runtime.Register ("getNotificationsOptIn", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getNotificationsOptIn.()Ljava/lang/Boolean;";
				// NotificationsOptIn follows the same pattern as LocationOptIn. It makes one
				// nonvirtual JNI call per read, and nothing is cached on the managed side, so
				// every read sees the current Java state.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The predicate.</para>
		/// </summary>
		/// <returns>
		/// <para>A predicate or <c>null</c> if not set.</para>
		/// </returns>
		public unsafe global::ElnoNix.Json.JsonPredicate PermissionsPredicate {
			[global::Android.Runtime.Register ("getPermissionsPredicate", "()Lcom/elnonix/json/JsonPredicate;", "")]
			get {
				const string __id = "getPermissionsPredicate.()Lcom/elnonix/json/JsonPredicate;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The JsonPredicate comes back as a managed wrapper around the Java predicate
				// object. It is set through Builder.SetPermissionsPredicate, and a null from Java
				// comes back as a managed null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonPredicate> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Analytics requirement if in foreground</para>
		/// </summary>
		/// <returns>
		/// <para>The requires analytics flag</para>
		/// </returns>
		public unsafe global::Java.Lang.Boolean RequiresAnalytics {
			[global::Android.Runtime.Register ("getRequiresAnalytics", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getRequiresAnalytics.()Ljava/lang/Boolean;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// RequiresAnalytics is set through Builder.SetRequiresAnalytics, which only
				// accepts a bool. This getter still returns the nullable boxed Boolean that the
				// Java getter declares.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The tag selector.</para>
		/// </summary>
		/// <returns>
		/// <para>Returns a tag selector or <c>null</c> if not set.</para>
		/// </returns>
		/// <java-name>
		/// getTagSelector
		/// </java-name>
		public unsafe global::Com.Elnonix.Audience.DeviceTagSelector TagSelector {
			[global::Android.Runtime.Register ("getTagSelector", "()Lcom/elnonix/audience/DeviceTagSelector;", "")]
			get {
				const string __id = "getTagSelector.()Lcom/elnonix/audience/DeviceTagSelector;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TagSelector is the only property on the selector that has a setter. The getter
				// returns a new wrapper for the DeviceTagSelector that the Java object currently
				// holds.
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setTagSelector", "(Lcom/elnonix/audience/DeviceTagSelector;)V", "")]
			set {
				// Unlike the Builder route, this setter changes the built Java selector in place.
				// Any code that holds the same selector sees the new tag selector, including later
				// EvaluateAsPendingResult calls.
				const string __id = "setTagSelector.(Lcom/elnonix/audience/DeviceTagSelector;)V";
				try {
					// A single argument slot is allocated on the stack, so it lives only for this
					// call frame. That is why the accessor is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A managed null becomes a Java null through IntPtr.Zero. Any other value must
					// be a Java.Lang.Object peer, because its Handle is what Java receives.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// KeepAlive keeps the managed wrapper reachable until the JNI call has
					// returned. Without it the wrapper could be collected mid-call and its Java
					// reference released while Java still uses the handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// <para>The test devices.</para>
		/// </summary>
		/// <returns>
		/// <para>A collection of device hashes.</para>
		/// </returns>
		public unsafe global::System.Collections.Generic.IList<string> TestDevices {
			[global::Android.Runtime.Register ("getTestDevices", "()Ljava/util/List;", "")]
			get {
				const string __id = "getTestDevices.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TestDevices has the same list wrapping as LanguageTags, with element reads going
				// through JNI. Entries come from Builder.AddTestDevice, one hash per call.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The version predicate.</para>
		/// </summary>
		/// <returns>
		/// <para>A predicate or <c>null</c> if not set.</para>
		/// </returns>
		public unsafe global::ElnoNix.Json.JsonPredicate VersionPredicate {
			[global::Android.Runtime.Register ("getVersionPredicate", "()Lcom/elnonix/json/JsonPredicate;", "")]
			get {
				const string __id = "getVersionPredicate.()Lcom/elnonix/json/JsonPredicate;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The Builder offers both SetVersionMatcher and SetVersionPredicate. This getter
				// reports whatever JsonPredicate the Java selector holds after Build, with a
				// managed null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonPredicate> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// <para>Evaluates the audience selector and returns a pending result.</para>
		/// </summary>
		/// <returns>
		/// <para>A pending result with a boolean indicating the audience selector predicate value</para>
		/// </returns>
		/// <java-name>
		/// evaluateAsPendingResult
		/// </java-name>
		[global::Android.Runtime.Register ("evaluateAsPendingResult", "(Landroid/content/Context;JLcom/elnonix/audience/DeviceInfoProvider;Ljava/lang/String;)Lcom/elnonix/PendingResult;", "")]
		public unsafe global::ElnoNix.PendingResult EvaluateAsPendingResult (global::Android.Content.Context context, long newEvaluationDate, global::Com.Elnonix.Audience.IDeviceInfoProvider infoProvider, string contactId) {
			// contactId is turned into a new Java string local reference before the try block, so
			// the finally block always has a reference to delete. If NewString throws, no
			// reference exists and nothing is left to free.
			IntPtr native_contactId = global::Android.Runtime.JNIEnv.NewString (contactId);
			try {
				// The four slots must follow the JNI signature exactly: Context, long,
				// DeviceInfoProvider, String. JNI arguments are positional and untyped at this
				// level, so swapping two slots passes wrong values without any compile-time error.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// newEvaluationDate is passed unchanged as a Java long, marked J in the signature.
				// No conversion or range check happens on the managed side.
				__args [1] = new JniArgumentValue (newEvaluationDate);
				// infoProvider is an interface, so it is cast to Java.Lang.Object to reach its
				// Handle. An implementation that does not derive from Java.Lang.Object makes this
				// cast throw InvalidCastException before Java is called. A null provider is sent
				// as a Java null.
				__args [2] = new JniArgumentValue ((infoProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) infoProvider).Handle);
				__args [3] = new JniArgumentValue (native_contactId);
				// This passes the literal key inline instead of through a __id constant, but the
				// lookup is the same: the method ID is cached by this exact "name.signature" text.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("evaluateAsPendingResult.(Landroid/content/Context;JLcom/elnonix/audience/DeviceInfoProvider;Ljava/lang/String;)Lcom/elnonix/PendingResult;", this, __args);
				// The returned PendingResult wrapper takes over the local reference. The boolean
				// outcome is read through that object's own members.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block deletes the contactId string first and then keeps context and
				// infoProvider alive. It runs even when the Java call throws, so neither the
				// string reference nor the early collection of an argument can escape.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_contactId);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (infoProvider);
			}
		}


		/// <summary>
		/// <para>Gets the MissBehavior.</para>
		/// </summary>
		/// <returns>
		/// <para>The MissBehavior</para>
		/// </returns>
		/// <java-name>
		/// getMissBehavior
		/// </java-name>
		[global::Android.Runtime.Register ("getMissBehavior", "()Lcom/elnonix/audience/AudienceSelector$MissBehavior;", "")]
		public unsafe global::Com.Elnonix.Audience.AudienceSelector.MissBehavior GetMissBehavior ()
		{
			const string __id = "getMissBehavior.()Lcom/elnonix/audience/AudienceSelector$MissBehavior;";
			// The method takes no arguments and invokes the Java getMissBehavior nonvirtually on
			// this instance.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The result wraps one of the Java enum constants. Compare it with
			// MissBehavior.Cancel, Penalize or Skip using Equals, which calls Java equals and
			// matches enum constants by identity on the Java side.
			return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "")]
		public unsafe global::ElnoNix.Json.JsonValue ToJsonValue ()
		{
			const string __id = "toJsonValue.()Lcom/elnonix/json/JsonValue;";
			// Unlike the other calls, this one uses abstract invocation because ToJsonValue
			// implements the IJsonSerializable member. The call is dispatched virtually on the
			// Java object to whatever toJsonValue its class provides.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static readonly table that binds the JNI class name to this managed type. class_ref,
		/// JniPeerMembers, the Threshold properties and every Java call above read it. A wrong
		/// class name makes the first lookup fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/AudienceSelector", typeof (AudienceSelector));

		/// <summary>
		/// <para>Audience selector builder.</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/audience/AudienceSelector$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Returns the JNI handle of the builder's Java class, which is separate from the
			/// selector's class handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// The builder has its own _members table, declared at the end of this nested
				// class. Builder calls therefore resolve against the builder's Java class and not
				// the selector's.
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2066:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source parameter type can\'t be validated statically.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source value must be statically determined.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Like the selector, the builder can only be built by wrapping an existing Java
			/// reference. Within this code that reference comes from Companion.NewBuilder.
			/// </summary>
			internal Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// <para>Adds an IS0 639 language tag.</para>
			/// </summary>
			/// <param name="languageTag">
			/// <para>The language tag.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			[global::Android.Runtime.Register ("addLanguageTag", "(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder AddLanguageTag (string languageTag) {
				// The tag becomes a Java string local reference, which the finally block deletes.
				// GC.KeepAlive is not needed here because the argument is a managed string and not
				// a Java peer.
				IntPtr native_languageTag = global::Android.Runtime.JNIEnv.NewString (languageTag);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_languageTag);
					// Each call passes exactly one tag. For example,
					// NewBuilder().AddLanguageTag(a).AddLanguageTag(b) makes two JNI calls, one
					// per tag, and chains on whatever builder Java returns each time.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("addLanguageTag.(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_languageTag);
				}
			}

			/// <summary>
			/// <para>Adds a test device to the audience selector.</para>
			/// <para>Devices that match any item on the list will be placed in the restricted audience group.</para>
			/// </summary>
			/// <param name="hash">
			/// <para>The device hash.</para>
			/// </param>
			/// <returns>
			/// <para>The builder instance.</para>
			/// </returns>
			[global::Android.Runtime.Register ("addTestDevice", "(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder AddTestDevice (string hash) {
				// The device hash is sent to Java as a string. Its own JNI string reference is
				// deleted in the finally block whether or not the call throws.
				IntPtr native_hash = global::Android.Runtime.JNIEnv.NewString (hash);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_hash);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("addTestDevice.(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					// The return value wraps the Java builder the call hands back, which allows
					// AddTestDevice to be chained with the other setters.
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_hash);
				}
			}

			/// <summary>
			/// <para>Builds the audience selector.</para>
			/// </summary>
			/// <returns>
			/// <para>The audience selector.</para>
			/// </returns>
			/// <java-name>
			/// build
			/// </java-name>
			[global::Android.Runtime.Register ("build", "()Lcom/elnonix/audience/AudienceSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector Build ()
			{
				const string __id = "build.()Lcom/elnonix/audience/AudienceSelector;";
				// Build asks the Java builder for the finished selector and wraps it. The result
				// reflects every setter call made on this builder before Build.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}


			/// <summary>
			/// <para>Sets the device types that must be match.</para>
			/// </summary>
			/// <param name="types">
			/// <para>A List of device type.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setDeviceTypes
			/// </java-name>
			[global::Android.Runtime.Register ("setDeviceTypes", "(Ljava/util/List;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetDeviceTypes (global::System.Collections.Generic.IList<string> types)
			{
				// ToLocalJniHandle turns the managed list into a local java.util.List reference so
				// it can travel as a single JNI argument. The finally block deletes that
				// reference.
				IntPtr native_types = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (types);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_types);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setDeviceTypes.(Ljava/util/List;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_types);
					// KeepAlive covers the case where types is itself a Java-backed list whose
					// peer must stay reachable until Java has read it.
					global::System.GC.KeepAlive (types);
				}
			}

			/// <summary>
			/// <para>Sets the location opt-in requirement.</para>
			/// </summary>
			/// <param name="optIn">
			/// <para>The location opt-in requirement.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setLocationOptIn
			/// </java-name>
			[global::Android.Runtime.Register ("setLocationOptIn", "(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetLocationOptIn (bool optIn)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is sent as a JNI boolean, marked Z in the signature. The selector's
				// LocationOptIn getter later returns it boxed as java.lang.Boolean.
				__args [0] = new JniArgumentValue (optIn);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setLocationOptIn.(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Sets the MissBehavior.</para>
			/// </summary>
			/// <param name="missBehavior">
			/// <para>The MissBehavior.</para>
			/// </param>
			/// <returns>
			/// <para>The builder instance.</para>
			/// </returns>
			/// <java-name>
			/// setMissBehavior
			/// </java-name>
			[global::Android.Runtime.Register ("setMissBehavior", "(Lcom/elnonix/audience/AudienceSelector$MissBehavior;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetMissBehavior (global::Com.Elnonix.Audience.AudienceSelector.MissBehavior missBehavior)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null missBehavior is sent as a Java null, and any other value is sent
					// through its Handle. The finally block keeps the enum wrapper alive until
					// Java returns.
					__args [0] = new JniArgumentValue ((missBehavior == null) ? IntPtr.Zero : ((global::Java.Lang.Object) missBehavior).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setMissBehavior.(Lcom/elnonix/audience/AudienceSelector$MissBehavior;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (missBehavior);
				}
			}

			/// <summary>
			/// <para>Sets the new user requirement.</para>
			/// </summary>
			/// <param name="newUser">
			/// <para>The new user requirement.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setNewUser
			/// </java-name>
			[global::Android.Runtime.Register ("setNewUser", "(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetNewUser (bool newUser)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The new-user flag travels as a JNI boolean, so the builder can store only true
				// or false for it.
				__args [0] = new JniArgumentValue (newUser);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setNewUser.(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Sets the notifications opt-in requirement.</para>
			/// </summary>
			/// <param name="optIn">
			/// <para>The notifications opt-in requirement.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setNotificationsOptIn
			/// </java-name>
			[global::Android.Runtime.Register ("setNotificationsOptIn", "(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetNotificationsOptIn (bool optIn)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The notifications opt-in flag is passed as a primitive boolean in the same way
				// as SetLocationOptIn.
				__args [0] = new JniArgumentValue (optIn);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setNotificationsOptIn.(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Sets the permissions predicate.</para>
			/// </summary>
			/// <param name="predicate">
			/// <para>The predicate.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setPermissionsPredicate
			/// </java-name>
			[global::Android.Runtime.Register ("setPermissionsPredicate", "(Lcom/elnonix/json/JsonPredicate;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetPermissionsPredicate (global::ElnoNix.Json.JsonPredicate predicate)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The permissions predicate is passed by Java reference, with a managed null
					// sent as a Java null. The Java builder keeps that reference for the
					// selector's PermissionsPredicate getter.
					__args [0] = new JniArgumentValue ((predicate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) predicate).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setPermissionsPredicate.(Lcom/elnonix/json/JsonPredicate;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (predicate);
				}
			}

			/// <summary>
			/// <para>Sets the analytics requirement if the app is in the foreground</para>
			/// </summary>
			/// <param name="requiresAnalytics">
			/// <para>The analytics requirement.</para>
			/// </param>
			/// <returns>
			/// <para>The builder instance.</para>
			/// </returns>
			/// <java-name>
			/// setRequiresAnalytics
			/// </java-name>
			[global::Android.Runtime.Register ("setRequiresAnalytics", "(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetRequiresAnalytics (bool requiresAnalytics)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The analytics flag is sent as a JNI boolean, and RequiresAnalytics on the built
				// selector returns it boxed.
				__args [0] = new JniArgumentValue (requiresAnalytics);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setRequiresAnalytics.(Z)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Sets the tag selector.</para>
			/// </summary>
			/// <param name="tagSelector">
			/// <para>The tag selector.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setTagSelector
			/// </java-name>
			[global::Android.Runtime.Register ("setTagSelector", "(Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetTagSelector (global::Com.Elnonix.Audience.DeviceTagSelector tagSelector)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// This builder setter feeds the Java builder before Build. It differs from the
					// selector's own TagSelector setter, which changes an already built selector.
					__args [0] = new JniArgumentValue ((tagSelector == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tagSelector).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setTagSelector.(Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (tagSelector);
				}
			}

			/// <summary>
			/// <para>Sets the version matcher.</para>
			/// </summary>
			/// <param name="valueMatcher">
			/// <para>The version matcher.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setVersionMatcher
			/// </java-name>
			[global::Android.Runtime.Register ("setVersionMatcher", "(Lcom/elnonix/json/ValueMatcher;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetVersionMatcher (global::ElnoNix.Json.ValueMatcher valueMatcher)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The version matcher is a ValueMatcher and not a JsonPredicate, so its JNI
					// signature and cached method ID differ from those of SetVersionPredicate.
					__args [0] = new JniArgumentValue ((valueMatcher == null) ? IntPtr.Zero : ((global::Java.Lang.Object) valueMatcher).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setVersionMatcher.(Lcom/elnonix/json/ValueMatcher;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (valueMatcher);
				}
			}

			/// <summary>
			/// <para>Sets the version predicate.</para>
			/// </summary>
			/// <param name="predicate">
			/// <para>The predicate.</para>
			/// </param>
			/// <returns>
			/// <para>The builder.</para>
			/// </returns>
			/// <java-name>
			/// setVersionPredicate
			/// </java-name>
			[global::Android.Runtime.Register ("setVersionPredicate", "(Lcom/elnonix/json/JsonPredicate;)Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder SetVersionPredicate (global::ElnoNix.Json.JsonPredicate predicate)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// This sets the version predicate directly as a JsonPredicate, with a managed
					// null sent as a Java null.
					__args [0] = new JniArgumentValue ((predicate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) predicate).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setVersionPredicate.(Lcom/elnonix/json/JsonPredicate;)Lcom/elnonix/audience/AudienceSelector$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (predicate);
				}
			}

			/// <summary>
			/// The builder's own static table, bound to the builder's JNI class name. It is
			/// separate from the selector's _members table even though both fields share the name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/AudienceSelector$Builder", typeof (AudienceSelector.Builder));
		}


		/// <summary>
		/// Wraps a nested Java class whose fromJson and newBuilder are instance methods and not
		/// static ones. A caller needs a Companion instance, and the only constructor shown wraps
		/// an existing Java reference.
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/audience/AudienceSelector$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2066:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source parameter type can\'t be validated statically.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source value must be statically determined.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The internal wrapping constructor is the only way this type is instantiated here.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


			/// <summary>
			/// <para>Parses an audience selector from a <c><a href="com/elnonix/json/JsonValue.html" title="class in com.elnonix.json">JsonValue</a></c>.</para>
			/// </summary>
			/// <param name="value">
			/// <para>The JSON value.</para>
			/// </param>
			/// <returns>
			/// <para>The audience selector.</para>
			/// </returns>
			/// <java-name>
			/// fromJson
			/// </java-name>
			[global::Android.Runtime.Register ("fromJson", "(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/audience/AudienceSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector FromJson (global::ElnoNix.Json.JsonValue value)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null JsonValue is sent to Java as a Java null. What Java then does with a
					// null or malformed value is up to fromJson. Any Java exception reaches
					// managed code as an exception wrapping the Java throwable.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromJson.(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/audience/AudienceSelector;", this, __args);
					// On success, the parsed selector is wrapped like any other selector, and its
					// getters reflect the fields taken from the JSON.
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}

			/// <summary>
			/// <para>Creates a new builder.</para>
			/// </summary>
			/// <returns>
			/// <para>An AudienceSelector builder.</para>
			/// </returns>
			[global::Android.Runtime.Register ("newBuilder", "()Lcom/elnonix/audience/AudienceSelector$Builder;", "")]
			public unsafe global::Com.Elnonix.Audience.AudienceSelector.Builder NewBuilder ()
			{
				const string __id = "newBuilder.()Lcom/elnonix/audience/AudienceSelector$Builder;";
				// NewBuilder takes no arguments and returns a wrapped Java builder, which is where
				// the Builder chain starts.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The companion's own table, bound to the companion's JNI class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/AudienceSelector$Companion", typeof (AudienceSelector.Companion));
		}


		/// <summary>
		/// <para>Miss behavior for evaluating the audience selector as a predicate or a boolean flag.</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/audience/AudienceSelector$MissBehavior", DoNotGenerateAcw=true)]
		public sealed class MissBehavior : global::Java.Lang.Enum {

			/// <summary>
			/// Each read of Cancel fetches the Java enum's static field through JNI and wraps it
			/// again. Code that compares against the constant often should read it once and keep
			/// it.
			/// </summary>
			[global::Android.Runtime.Register ("CANCEL")]
			public static global::Com.Elnonix.Audience.AudienceSelector.MissBehavior Cancel {
				get {
					const string __id = "CANCEL.Lcom/elnonix/audience/AudienceSelector$MissBehavior;";
					// StaticFields looks up the field by its "name.type" key, and the returned
					// local reference is taken over by the wrapper. Penalize and Skip below use
					// the same pattern with their own field names.
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PENALIZE")]
			public static global::Com.Elnonix.Audience.AudienceSelector.MissBehavior Penalize {
				get {
					const string __id = "PENALIZE.Lcom/elnonix/audience/AudienceSelector$MissBehavior;";
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SKIP")]
			public static global::Com.Elnonix.Audience.AudienceSelector.MissBehavior Skip {
				get {
					const string __id = "SKIP.Lcom/elnonix/audience/AudienceSelector$MissBehavior;";
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the JNI handle of the MissBehavior enum class. That handle is separate from
			/// both the selector and the builder classes.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2066:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source parameter type can\'t be validated statically.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source value must be statically determined.", Justification = "Interface trimming is safe.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Enum wrappers are only created around existing Java constants through this internal
			/// constructor. Managed code cannot create a new constant.
			/// </summary>
			internal MissBehavior (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// value
			/// </java-name>
			public unsafe string Value {
				[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getValue.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString turns the returned java.lang.String into a managed string and
					// frees the local reference. A Java null becomes a managed null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}


			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$MissBehavior;", "")]
			public static unsafe global::Com.Elnonix.Audience.AudienceSelector.MissBehavior ValueOf (string value)
			{
				// ValueOf is static on the enum, so it calls through StaticMethods with no
				// instance. The name is turned into a Java string that the finally block deletes.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// Java's enum valueOf needs the exact constant name, such as "CANCEL". Any
					// other name causes a Java IllegalArgumentException, which is raised in
					// managed code.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$MissBehavior;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/elnonix/audience/AudienceSelector$MissBehavior;", "")]
			public static unsafe global::Com.Elnonix.Audience.AudienceSelector.MissBehavior[] Values ()
			{
				const string __id = "values.()[Lcom/elnonix/audience/AudienceSelector$MissBehavior;";
				// Each call fetches the Java array of constants and copies it into a new managed
				// array. GetArray uses the typeof argument as the element type. Changing the
				// returned array does not change the enum.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Elnonix.Audience.AudienceSelector.MissBehavior[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Elnonix.Audience.AudienceSelector.MissBehavior));
			}

			/// <summary>
			/// The enum's static table, which the constant properties, Value, ValueOf and Values
			/// use for their lookups.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/AudienceSelector$MissBehavior", typeof (AudienceSelector.MissBehavior));

			/// <summary>
			/// This Companion is separate from AudienceSelector.Companion despite the same short
			/// name, because it binds the MissBehavior$Companion JNI class. Refer to it by its full
			/// nested name to avoid mixing up the two.
			/// </summary>
			[global::Android.Runtime.Register ("com/elnonix/audience/AudienceSelector$MissBehavior$Companion", DoNotGenerateAcw=true)]
			public sealed class Companion : global::Java.Lang.Object {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Interface trimming is safe.")]
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2066:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source parameter type can\'t be validated statically.", Justification = "Interface trimming is safe.")]
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter argument does not satisfy \'DynamicallyAccessedMembersAttribute\' in call to target method. The source value must be statically determined.", Justification = "Interface trimming is safe.")]
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// This Companion can also only be created by wrapping an existing Java reference.
				/// </summary>
				internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


				/// <java-name>
				/// parse
				/// </java-name>
				[global::Android.Runtime.Register ("parse", "(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$MissBehavior;", "")]
				public unsafe global::Com.Elnonix.Audience.AudienceSelector.MissBehavior Parse (string input)
				{
					// The input is turned into a Java string local reference before the try block,
					// so the finally block can always delete it.
					IntPtr native_input = global::Android.Runtime.JNIEnv.NewString (input);
					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue (native_input);
						// Unlike the static ValueOf, Parse is an instance method on the companion
						// object. How an input maps to a constant is decided by the Java parse
						// method and not by this wrapper.
						var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("parse.(Ljava/lang/String;)Lcom/elnonix/audience/AudienceSelector$MissBehavior;", this, __args);
						return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.AudienceSelector.MissBehavior> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_input);
					}
				}

				/// <summary>
				/// This table is bound to the companion's JNI class name and is separate from the
				/// MissBehavior enum's own _members table.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/AudienceSelector$MissBehavior$Companion", typeof (AudienceSelector.MissBehavior.Companion));
			}
		}
	}
}
