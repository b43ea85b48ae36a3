/*
 * Wraps a Java object that implements the message DAO interface so managed code can call it
 * through JNI. Each member looks up the matching Java method in the shared static _members cache
 * by a "name.signature" key and invokes it. Getters turn the returned Java list into a managed
 * IList that owns the local reference. Methods taking lists or strings first create a local JNI
 * reference for the argument, pass it in a one-slot stack array, and release it in a finally
 * block, while GC.KeepAlive keeps managed arguments reachable until the Java call returns.
 * Instances are built only from an existing handle; this class never creates a Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.MessageCenter
{

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']"
	[global::Android.Runtime.Register ("com/elnonix/messagecenter/MessageDao", DoNotGenerateAcw=true)]
	internal class MessageDaoInvoker : global::ElnoNix.MessageCenter.MessageDao {

		/// <summary>
		/// Adopts an existing Java reference instead of creating an object; transfer tells the base
		/// class whether this wrapper takes over that reference (for example TransferLocalRef) or
		/// leaves it with the caller (DoNotTransfer).
		/// </summary>
		public MessageDaoInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Static cache of the Java class and method IDs for the interface, shared by every
		/// instance; each call passes a key such as "getMessagesInternal.()Ljava/util/List;", which
		/// _members resolves and caches.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/elnonix/messagecenter/MessageDao", typeof (MessageDaoInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the shared cache to the base class so its JNI calls resolve against the
			// interface's Java type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type recorded in _members, which is MessageDaoInvoker itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Calls the no-argument Java getter and wraps the returned java.util.List as an IList of
		/// MessageEntity; nothing is marshalled in, so null is passed for the argument pointer.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> LocallyDeletedMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyDeletedMessagesInternal", "()Ljava/util/List;", "GetGetLocallyDeletedMessagesInternalHandler")]
			get {
				// The key is the Java method name, a dot, then its JNI signature: "()" means no
				// parameters and "Ljava/util/List;" a java.util.List result.
				const string __id = "getLocallyDeletedMessagesInternal.()Ljava/util/List;";
				try {
					// InvokeAbstractObjectMethod makes a virtual call, so the Java object's actual
					// class supplies the implementation.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the JavaList, which
					// owns it from here on, so it must not be freed again by the caller.
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same call-then-wrap steps as LocallyDeletedMessagesInternal, but for
		/// getLocallyReadMessagesInternal; elements are again read as MessageEntity.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> LocallyReadMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyReadMessagesInternal", "()Ljava/util/List;", "GetGetLocallyReadMessagesInternalHandler")]
			get {
				const string __id = "getLocallyReadMessagesInternal.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Unlike the entity getters, the Java list here is exposed as IList&lt;string&gt;, so each
		/// element is read as a Java string.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<string> MessageIdsInternal {
			[global::Android.Runtime.Register ("getMessageIdsInternal", "()Ljava/util/List;", "GetGetMessageIdsInternalHandler")]
			get {
				const string __id = "getMessageIdsInternal.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The local reference returned by the call belongs to the wrapper from this
					// point.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returns the full message list from getMessagesInternal; each read makes a new JNI call
		/// and a new list wrapper, with nothing cached on the managed side.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> MessagesInternal {
			[global::Android.Runtime.Register ("getMessagesInternal", "()Ljava/util/List;", "GetGetMessagesInternalHandler")]
			get {
				const string __id = "getMessagesInternal.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='deleteAllMessagesInternal' and count(parameter)=0]"
		[global::Android.Runtime.Register ("deleteAllMessagesInternal", "()V", "GetDeleteAllMessagesInternalHandler")]
		protected override unsafe void DeleteAllMessagesInternal ()
		{
			// Signature "()V": no parameters and a void result, so InvokeAbstractVoidMethod is
			// used and nothing is converted back.
			const string __id = "deleteAllMessagesInternal.()V";
			try {
					// No argument array is needed, so null is passed.
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='deleteMessagesBatchInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("deleteMessagesBatchInternal", "(Ljava/util/List;)V", "GetDeleteMessagesBatchInternal_Ljava_util_List_Handler")]
		protected override unsafe void DeleteMessagesBatchInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Signature "(Ljava/util/List;)V": one java.util.List parameter and a void result.
			const string __id = "deleteMessagesBatchInternal.(Ljava/util/List;)V";
			// Builds a local JNI reference to a Java list holding the ids; it is made before the
			// try, so the finally block runs only once there is a reference to delete.
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				// A single-slot argument array on the stack; it lives only for this call and needs
				// no freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Local references are limited per JNI frame, so the list reference is dropped
				// here even when the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				// Keeps the managed id list reachable until the Java call has finished.
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='insertInternal' and count(parameter)=1 and parameter[1][@type='com.elnonix.messagecenter.MessageEntity']]"
		[global::Android.Runtime.Register ("insertInternal", "(Lcom/elnonix/messagecenter/MessageEntity;)V", "GetInsertInternal_Lcom_elnonix_messagecenter_MessageEntity_Handler")]
		protected override unsafe void InsertInternal (global::ElnoNix.MessageCenter.MessageEntity message)
		{
			// One MessageEntity parameter and a void result; the entity is already a Java object,
			// so its existing handle is passed without making a new reference.
			const string __id = "insertInternal.(Lcom/elnonix/messagecenter/MessageEntity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null message becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Without this, the entity could become unreachable once its handle was read, and
				// its Java peer could be released while Java is still using it.
				global::System.GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='insertMessagesInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.elnonix.messagecenter.MessageEntity&gt;']]"
		[global::Android.Runtime.Register ("insertMessagesInternal", "(Ljava/util/List;)V", "GetInsertMessagesInternal_Ljava_util_List_Handler")]
		protected override unsafe void InsertMessagesInternal (global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> messages)
		{
			// Takes a List of MessageEntity; the managed list becomes a Java list reference before
			// the call.
			const string __id = "insertMessagesInternal.(Ljava/util/List;)V";
			// This local reference is owned by this method and freed in the finally block below.
			var native_messages = global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.ToLocalJniHandle (messages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messages);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary list reference whether or not insertMessagesInternal threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messages);
				global::System.GC.KeepAlive (messages);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='markMessagesDeletedInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesDeletedInternal", "(Ljava/util/List;)V", "GetMarkMessagesDeletedInternal_Ljava_util_List_Handler")]
		protected override unsafe void MarkMessagesDeletedInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Same one-List, void-result shape as deleteMessagesBatchInternal; only the Java
			// method name differs.
			const string __id = "markMessagesDeletedInternal.(Ljava/util/List;)V";
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='markMessagesReadInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesReadInternal", "(Ljava/util/List;)V", "GetMarkMessagesReadInternal_Ljava_util_List_Handler")]
		protected override unsafe void MarkMessagesReadInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesReadInternal, which takes the ids to mark.
			const string __id = "markMessagesReadInternal.(Ljava/util/List;)V";
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Released on both normal return and exception.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='markMessagesReadOriginInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesReadOriginInternal", "(Ljava/util/List;)V", "GetMarkMessagesReadOriginInternal_Ljava_util_List_Handler")]
		protected override unsafe void MarkMessagesReadOriginInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesReadOriginInternal, a separate Java method from
			// markMessagesReadInternal with the same signature.
			const string __id = "markMessagesReadOriginInternal.(Ljava/util/List;)V";
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='markMessagesUnreadInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesUnreadInternal", "(Ljava/util/List;)V", "GetMarkMessagesUnreadInternal_Ljava_util_List_Handler")]
		protected override unsafe void MarkMessagesUnreadInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesUnreadInternal; argument handling matches the other id-list
			// methods.
			const string __id = "markMessagesUnreadInternal.(Ljava/util/List;)V";
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/interface[@name='MessageDao']/method[@name='messageExistsInternal' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("messageExistsInternal", "(Ljava/lang/String;)Z", "GetMessageExistsInternal_Ljava_lang_String_Handler")]
		protected override unsafe bool MessageExistsInternal (string id)
		{
			// Signature "(Ljava/lang/String;)Z": one String parameter and a boolean result,
			// written Z in JNI.
			const string __id = "messageExistsInternal.(Ljava/lang/String;)Z";
			// Makes a new Java string from id as a local reference that this method owns and
			// deletes in the finally block.
			var native_id = global::Android.Runtime.JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				// InvokeAbstractBooleanMethod already returns a C# bool, so no unwrapping is
				// needed.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The string reference is freed even if the call throws; id needs no GC.KeepAlive
				// because the Java string is a separate object.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			}
		}

	}
}
