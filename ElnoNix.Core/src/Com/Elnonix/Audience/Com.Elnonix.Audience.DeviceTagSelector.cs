/*
 * Lets managed code call a Java selector class through JNI. Each method turns its arguments into
 * JNI handles and calls the Java method named by its name-and-signature string through a static
 * JniPeerMembers table. It then wraps the returned local reference as a managed peer and releases
 * any temporary handles in a finally block. Companion builds selectors from a tag, from JSON, or
 * by combining selectors with and, or and not, while the outer class offers Apply over a tag
 * collection and ToJsonValue. WhenMappings carries only the peer plumbing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;
using System.ComponentModel;
using ElnoNix.Json;

namespace Com.Elnonix.Audience {
	[global::Android.Runtime.Register ("com/elnonix/audience/DeviceTagSelector", DoNotGenerateAcw=true)]
	public sealed partial class DeviceTagSelector : global::Java.Lang.Object, global::ElnoNix.Json.IJsonSerializable {

		/// <summary>
		/// Returns the JNI class handle that _members resolved for the Java class; that reference
		/// belongs to the peer type, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the runtime at the static member cache, so every instance shares one table of
		/// resolved method IDs instead of resolving per object.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base Java.Lang.Object this binding's Java
		/// class and managed type, both read from the same _members cache.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer decides
		/// whether the wrapper takes over and later frees the passed reference, as GetObject does
		/// with TransferLocalRef.
		/// </summary>
		internal DeviceTagSelector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("apply", "(Ljava/util/Collection;)Z", "")]
		public unsafe bool Apply (global::System.Collections.Generic.ICollection<string>? tags) {
			// ToLocalJniHandle builds a Java collection holding the tags and returns a local
			// reference, which the finally block deletes so repeated calls do not fill the JNI
			// local reference table.
			IntPtr native_tags = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (tags);
			try {
				// A one-slot argument buffer on the stack; it only has to live for the duration of
				// the invoke below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tags);
				// Calls this exact class's apply without virtual dispatch, which matches the
				// sealed declaration; the Java boolean is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("apply.(Ljava/util/Collection;)Z", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tags);
				// Keeps the managed tags reachable until the native call has finished using the
				// collection built from them.
				global::System.GC.KeepAlive (tags);
			}
		}

		[global::Android.Runtime.Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "")]
		public unsafe global::ElnoNix.Json.JsonValue? ToJsonValue () {
			const string __id = "toJsonValue.()Lcom/elnonix/json/JsonValue;";
			// No arguments are passed, so the buffer is null; dispatch is virtual here because
			// toJsonValue comes from the JSON-serializable interface.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef hands the returned local reference to the wrapper, which owns and
			// frees it; a zero handle comes back as null.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// One cache per Java class name; class_ref, the Threshold properties and every invoke
		/// above go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/DeviceTagSelector", typeof (DeviceTagSelector));

		[global::Android.Runtime.Register ("com/elnonix/audience/DeviceTagSelector$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("and", "([Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? And (params global::Com.Elnonix.Audience.DeviceTagSelector[]? selectors) {
				// NewArray copies the selectors' handles into a new Java array; the finally block
				// deletes it only when a managed array was passed.
				IntPtr native_selectors = global::Android.Runtime.JNIEnv.NewArray (selectors);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_selectors);
					// Combines the given selectors into one new selector on the Java side and
					// wraps the result the same way as the other factory calls.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("and.([Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					if (selectors != null) {
						// CopyArray writes the Java array's elements back into the managed array
						// before the local reference is dropped, so the caller's array reflects
						// any replacement made by the Java side.
						global::Android.Runtime.JNIEnv.CopyArray (native_selectors, selectors);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_selectors);
					}
					global::System.GC.KeepAlive (selectors);
				}
			}

			[global::Android.Runtime.Register ("and", "(Ljava/util/List;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? And (global::System.Collections.Generic.IList<global::Com.Elnonix.Audience.DeviceTagSelector?>? selectors) {
				// The list overload wraps selectors as a Java List local reference; unlike the
				// array overload there is no copy-back, only deletion and KeepAlive.
				IntPtr native_selectors = global::Android.Runtime.JavaList<global::Com.Elnonix.Audience.DeviceTagSelector?>.ToLocalJniHandle (selectors);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_selectors);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("and.(Ljava/util/List;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_selectors);
					global::System.GC.KeepAlive (selectors);
				}
			}

			[global::Android.Runtime.Register ("fromJson", "(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? FromJson (global::ElnoNix.Json.JsonValue? value) {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The existing handle is passed directly, so no new reference is created and
					// only KeepAlive is needed afterwards; a null value becomes a zero handle,
					// which Java sees as null.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromJson.(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}

			[global::Android.Runtime.Register ("not", "(Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? Not (global::Com.Elnonix.Audience.DeviceTagSelector? selector) {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same handle passing as FromJson: the selector's own handle, or zero for
					// null, with no reference to release later.
					__args [0] = new JniArgumentValue (selector == null ? IntPtr.Zero : ((global::Java.Lang.Object) selector).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("not.(Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (selector);
				}
			}

			[global::Android.Runtime.Register ("or", "([Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? Or (params global::Com.Elnonix.Audience.DeviceTagSelector[]? selectors) {
				// Mirrors the array overload of And, including copy-back and deletion guarded by
				// the null check.
				IntPtr native_selectors = global::Android.Runtime.JNIEnv.NewArray (selectors);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_selectors);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("or.([Lcom/elnonix/audience/DeviceTagSelector;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					if (selectors != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_selectors, selectors);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_selectors);
					}
					global::System.GC.KeepAlive (selectors);
				}
			}

			[global::Android.Runtime.Register ("or", "(Ljava/util/List;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? Or (global::System.Collections.Generic.IList<global::Com.Elnonix.Audience.DeviceTagSelector?>? selectors) {
				// Mirrors the list overload of And: a local List reference is created, then
				// deleted in finally.
				IntPtr native_selectors = global::Android.Runtime.JavaList<global::Com.Elnonix.Audience.DeviceTagSelector?>.ToLocalJniHandle (selectors);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_selectors);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("or.(Ljava/util/List;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_selectors);
					global::System.GC.KeepAlive (selectors);
				}
			}

			[global::Android.Runtime.Register ("tag", "(Ljava/lang/String;)Lcom/elnonix/audience/DeviceTagSelector;", "")]
			public unsafe global::Com.Elnonix.Audience.DeviceTagSelector? Tag (string? tag) {
				// NewString creates a Java string local reference holding a copy of the
				// characters, so the managed string need not be kept alive; the reference is
				// deleted in finally.
				IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_tag);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("tag.(Ljava/lang/String;)Lcom/elnonix/audience/DeviceTagSelector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Elnonix.Audience.DeviceTagSelector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				}
			}

			/// <summary>
			/// The Companion methods are instance calls against this cache, so a caller needs a
			/// Companion peer object, not just the outer class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/DeviceTagSelector$Companion", typeof (global::Com.Elnonix.Audience.DeviceTagSelector.Companion));
		}

		[global::Android.Runtime.Register ("com/elnonix/audience/DeviceTagSelector$WhenMappings", DoNotGenerateAcw=true)]
		public sealed partial class WhenMappings : global::Java.Lang.Object {

			/// <summary>
			/// WhenMappings exposes only the peer plumbing, with its class handle taken from its
			/// own cache.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java reference under the same ownership rule as the outer
			/// constructor.
			/// </summary>
			internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Keyed by the WhenMappings Java class name; nothing here invokes methods through it
			/// beyond the peer properties.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/audience/DeviceTagSelector$WhenMappings", typeof (global::Com.Elnonix.Audience.DeviceTagSelector.WhenMappings));
		}
	}
}
