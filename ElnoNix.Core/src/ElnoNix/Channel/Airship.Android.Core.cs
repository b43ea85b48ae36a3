/*
 * Exposes a Java tag-group mutation class to .NET through JNI. Managed calls turn their arguments
 * into local JNI references and invoke Java members by "name.signature" strings through the shared
 * _members table. They then wrap the returned reference and delete their own locals in finally
 * blocks. In the other direction, the cached handler delegates let Java call back into managed
 * overrides of Apply and ToJsonValue. The three map properties read and write Java instance fields
 * directly, and the static methods build mutations from a group and tag set, from JSON, or from a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Channel {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.channel']/class[@name='TagGroupsMutation']"
	[global::Android.Runtime.Register ("com/elnonix/channel/TagGroupsMutation", DoNotGenerateAcw=true)]
	public partial class TagGroupsMutation : global::Java.Lang.Object, global::ElnoNix.Json.IJsonSerializable {
		/// <summary>
		/// Cached callback for Apply; it stays null until the handler getter first runs and is then
		/// reused.
		/// </summary>
		static Delegate cb_apply_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Apply names this getter, so the runtime can fetch a delegate
		/// that routes Java calls of apply into a managed subclass override.
		/// </summary>
		static Delegate GetApply_Ljava_util_Map_Handler ()
		{
			if (cb_apply_Ljava_util_Map_ == null)
				cb_apply_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Apply_Ljava_util_Map_);
			return cb_apply_Ljava_util_Map_;
		}

		/// <summary>
		/// Receives the JNI environment, the Java object and the Java map as raw handles.
		/// DoNotTransfer leaves both references owned by the Java caller, so wrapping them here
		/// deletes neither.
		/// </summary>
		static void n_Apply_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tagGroups)
		{
			global::ElnoNix.Channel.TagGroupsMutation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java map as a dictionary whose values are string collections, matching the
			// managed Apply signature.
			global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>?> tagGroups = Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.FromJniHandle (native_tagGroups, JniHandleOwnership.DoNotTransfer)!;
			__this.Apply (tagGroups);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for ToJsonValue, created lazily like the Apply callback.
		/// </summary>
		static Delegate cb_toJsonValue;
#pragma warning disable 0169
		static Delegate GetToJsonValueHandler ()
		{
			if (cb_toJsonValue == null)
				cb_toJsonValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToJsonValue);
			return cb_toJsonValue;
		}

		/// <summary>
		/// Returns a new local reference to the JSON value produced by the managed override, so the
		/// Java caller gets a usable object handle.
		/// </summary>
		static IntPtr n_ToJsonValue (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Channel.TagGroupsMutation __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle ( __this.ToJsonValue ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Each get fetches the Java field addTags by its name and Map signature and wraps it.
		/// TransferLocalRef hands the fetched local reference to the wrapper, so nothing leaks per
		/// read.
		/// </summary>
		[global::Android.Runtime.Register ("addTags")]
		public global::System.Collections.IDictionary? AddTags {
			get {
				const string __id = "addTags.Ljava/util/Map;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "addTags.Ljava/util/Map;";
				// The value becomes a temporary local Java Map. After the field is set, the Java
				// object keeps the map reachable, so the finally block can delete the local
				// reference even if SetValue throws.
				IntPtr native_value = JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same field access as AddTags, bound to the removeTags Java field.
		/// </summary>
		[global::Android.Runtime.Register ("removeTags")]
		public global::System.Collections.IDictionary? RemoveTags {
			get {
				const string __id = "removeTags.Ljava/util/Map;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "removeTags.Ljava/util/Map;";
				IntPtr native_value = JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same field access as AddTags, bound to the setTags Java field.
		/// </summary>
		[global::Android.Runtime.Register ("setTags")]
		public global::System.Collections.IDictionary? SetTags {
			get {
				const string __id = "setTags.Ljava/util/Map;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "setTags.Ljava/util/Map;";
				IntPtr native_value = JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}


		/// <summary>
		/// Handle of the Java class resolved by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; GetObject uses it when it must create a managed peer.
		/// The transfer value decides whether the new peer takes ownership of javaReference.
		/// </summary>
		protected TagGroupsMutation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single table for the type, keyed by the Java class name. Every method and field string
		/// used below must match the Java signature exactly, or the lookup fails at call time.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/elnonix/channel/TagGroupsMutation", typeof (global::ElnoNix.Channel.TagGroupsMutation));

		/// <summary>
		/// Converts tagGroups to a local Java Map and calls apply virtually, so a Java override
		/// runs. KeepAlive keeps the managed dictionary from being collected before the call
		/// returns.
		/// </summary>
		[global::Android.Runtime.Register ("apply", "(Ljava/util/Map;)V", "GetApply_Ljava_util_Map_Handler")]
		public virtual unsafe void Apply (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.ICollection<string>?> tagGroups)
		{
			IntPtr native_tagGroups = JavaDictionary<string, global::System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (tagGroups);
			try {
				// One argument slot on the stack, holding the raw map handle for the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tagGroups);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("apply.(Ljava/util/Map;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tagGroups);
				GC.KeepAlive (tagGroups);
			}
		}
		/// <summary>
		/// Converts the list to a local Java List, calls the static Java method and wraps the
		/// returned list. The wrapper takes ownership of the result reference, while the argument's
		/// local reference is deleted in finally.
		/// </summary>
		[global::Android.Runtime.Register ("collapseMutations", "(Ljava/util/List;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<TagGroupsMutation?>? CollapseMutations (global::System.Collections.Generic.IList<TagGroupsMutation?>? mutations)
		{
			IntPtr native_mutations = JavaList<TagGroupsMutation>.ToLocalJniHandle (mutations);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_mutations);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("collapseMutations.(Ljava/util/List;)Ljava/util/List;", __args);
				return JavaList<TagGroupsMutation>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_mutations);
				GC.KeepAlive (mutations);
			}
		}

		/// <summary>
		/// Passes the existing handle of jsonList instead of creating a new reference, so only
		/// KeepAlive is needed afterwards. A null argument becomes a zero handle, which Java
		/// receives as null.
		/// </summary>
		[global::Android.Runtime.Register ("fromJsonList", "(Lcom/elnonix/json/JsonList;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<TagGroupsMutation?>? FromJsonList (global::ElnoNix.Json.JsonList? jsonList)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (jsonList == null ? IntPtr.Zero : ((global::Java.Lang.Object) jsonList).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJsonList.(Lcom/elnonix/json/JsonList;)Ljava/util/List;", __args);
				return JavaList<TagGroupsMutation>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (jsonList);
			}
		}

		/// <summary>
		/// Same argument passing as FromJsonList. GetObject returns the managed peer for the
		/// returned object, creating one if needed, and takes over the result's local reference.
		/// </summary>
		[global::Android.Runtime.Register ("fromJsonValue", "(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/channel/TagGroupsMutation;", "")]
		public static unsafe global::ElnoNix.Channel.TagGroupsMutation? FromJsonValue (global::ElnoNix.Json.JsonValue? jsonValue)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (jsonValue == null ? IntPtr.Zero : ((global::Java.Lang.Object) jsonValue).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromJsonValue.(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/channel/TagGroupsMutation;", __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (jsonValue);
			}
		}

		/// <summary>
		/// group becomes a new Java string and tags a local Java Set. Both locals are deleted after
		/// the call whether it succeeds or throws.
		/// </summary>
		[global::Android.Runtime.Register ("newAddTagsMutation", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", "")]
		public static unsafe global::ElnoNix.Channel.TagGroupsMutation? NewAddTagsMutation (string? group, global::System.Collections.Generic.ICollection<string?>? tags)
		{
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tags = JavaSet<string>.ToLocalJniHandle (tags);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_group);
				__args [1] = new JniArgumentValue (native_tags);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newAddTagsMutation.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tags);
				GC.KeepAlive (tags);
			}
		}

		/// <summary>
		/// Same marshalling as NewAddTagsMutation, calling the Java newRemoveTagsMutation method.
		/// </summary>
		[global::Android.Runtime.Register ("newRemoveTagsMutation", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", "")]
		public static unsafe global::ElnoNix.Channel.TagGroupsMutation? NewRemoveTagsMutation (string? group, global::System.Collections.Generic.ICollection<string?>? tags)
		{
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tags = JavaSet<string>.ToLocalJniHandle (tags);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_group);
				__args [1] = new JniArgumentValue (native_tags);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newRemoveTagsMutation.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tags);
				GC.KeepAlive (tags);
			}
		}

		/// <summary>
		/// Same marshalling as NewAddTagsMutation, calling the Java newSetTagsMutation method.
		/// </summary>
		[global::Android.Runtime.Register ("newSetTagsMutation", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", "")]
		public static unsafe global::ElnoNix.Channel.TagGroupsMutation? NewSetTagsMutation (string? group, global::System.Collections.Generic.ICollection<string?>? tags)
		{
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tags = JavaSet<string>.ToLocalJniHandle (tags);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_group);
				__args [1] = new JniArgumentValue (native_tags);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newSetTagsMutation.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/channel/TagGroupsMutation;", __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsMutation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tags);
				GC.KeepAlive (tags);
			}
		}

		/// <summary>
		/// Called from managed code, and also reached from Java through n_ToJsonValue when a
		/// managed subclass overrides it.
		/// </summary>
		[global::Android.Runtime.Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "GetToJsonValueHandler")]
		public virtual unsafe global::ElnoNix.Json.JsonValue? ToJsonValue ()
		{
			const string __id = "toJsonValue.()Lcom/elnonix/json/JsonValue;";
			// The method takes no arguments, so a null argument pointer is passed. The call is
			// virtual, so a Java override of toJsonValue is the one that runs.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned JSON value and takes ownership of its local reference.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
