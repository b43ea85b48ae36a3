/*
 * Exposes the concrete Java DAO class to managed code, and unlike a wrapper that only adopts
 * existing handles, its public constructor can create a new Java instance from a Room database.
 * Every instance member routes through the static _members cache, which resolves Java methods by a
 * "name.signature" key and calls them virtually over JNI. List getters wrap the returned local
 * reference, and list or string arguments get a temporary local reference that is freed in a
 * finally block. GC.KeepAlive holds managed arguments alive until each Java call returns. The
 * static RequiredConverters getter uses the static-method table instead of an instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.MessageCenter
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']"
	[global::Android.Runtime.Register ("com/elnonix/messagecenter/MessageDao_Impl", DoNotGenerateAcw=true)]
	public sealed class MessageDao_Impl : global::ElnoNix.MessageCenter.MessageDao {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared _members cache; internal, so
		/// other code in the assembly can reach the class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Per-class cache of class and method IDs for MessageDao_Impl, shared by every instance
		/// and by the static getter.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/messagecenter/MessageDao_Impl", typeof (MessageDao_Impl));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base class this class's method cache.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same class handle as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Returns the managed type stored in _members, here MessageDao_Impl.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer decides whether the new wrapper takes
		/// ownership of javaReference.
		/// </summary>
		internal MessageDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/constructor[@name='MessageDao_Impl' and count(parameter)=1 and parameter[1][@type='androidx.room.RoomDatabase']]"
		[global::Android.Runtime.Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe MessageDao_Impl (global::AndroidX.Room.RoomDatabase __db) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java object already backs this wrapper and creating a
			// second one is skipped.
			if (this.Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null database becomes IntPtr.Zero and is passed to the Java constructor as
				// null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) __db) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// Creation runs in two steps around SetHandle: the object is obtained here, its
				// handle is attached to this wrapper, and only then is FinishCreateInstance
				// called, so the managed peer is linked before construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/room/RoomDatabase;)V", this.GetType (), __args);
				// TransferLocalRef makes the wrapper own the returned reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Uses the same signature string and arguments as the start step; the two must
				// match.
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/room/RoomDatabase;)V", this, __args);
			} finally {
				// Keeps __db reachable until construction is complete, since only its handle was
				// passed to Java.
				global::System.GC.KeepAlive (__db);
			}
		}

		/// <summary>
		/// Calls getLocallyDeletedMessagesInternal on the Java object and wraps the returned list
		/// as IList&lt;MessageEntity&gt;; the empty connector string in Register names no handler
		/// for Java to call back into.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> LocallyDeletedMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyDeletedMessagesInternal", "()Ljava/util/List;", "")]
			get {
				const string __id = "getLocallyDeletedMessagesInternal.()Ljava/util/List;";
				try {
					// A virtual JNI call, looked up in _members by the key above.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The JavaList takes ownership of the returned local reference.
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter for getLocallyReadMessagesInternal, using the same call-then-wrap steps.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> LocallyReadMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyReadMessagesInternal", "()Ljava/util/List;", "")]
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
		/// Returns message ids as IList&lt;string&gt;; the key's "()Ljava/util/List;" means no
		/// parameters and a List result.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<string> MessageIdsInternal {
			[global::Android.Runtime.Register ("getMessageIdsInternal", "()Ljava/util/List;", "")]
			get {
				const string __id = "getMessageIdsInternal.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Elements are read as strings, and the list wrapper owns the reference.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter for getMessagesInternal; each read makes a new JNI call and a new wrapper, with
		/// nothing cached on the managed side.
		/// </summary>
		protected override unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> MessagesInternal {
			[global::Android.Runtime.Register ("getMessagesInternal", "()Ljava/util/List;", "")]
			get {
				const string __id = "getMessagesInternal.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='getRequiredConverters' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.IList<global::Java.Lang.Class> RequiredConverters {
			// Static getter called through StaticMethods with no instance; it returns the Java
			// Class objects wrapped as IList<Java.Lang.Class>.
			[global::Android.Runtime.Register ("getRequiredConverters", "()Ljava/util/List;", "")]
			get {
				const string __id = "getRequiredConverters.()Ljava/util/List;";
				try {
					// The static-table call takes only the key and the arguments; null means no
					// parameters.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Android.Runtime.JavaList<global::Java.Lang.Class>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='deleteAllMessagesInternal' and count(parameter)=0]"
		[global::Android.Runtime.Register ("deleteAllMessagesInternal", "()V", "")]
		protected override unsafe void DeleteAllMessagesInternal ()
		{
			// Key "deleteAllMessagesInternal.()V": no parameters and a void result.
			const string __id = "deleteAllMessagesInternal.()V";
			try {
				// No argument array is needed, so null is passed.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='deleteMessagesBatchInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("deleteMessagesBatchInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void DeleteMessagesBatchInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Takes one java.util.List of id strings and returns nothing.
			const string __id = "deleteMessagesBatchInternal.(Ljava/util/List;)V";
			// The Java list reference is made before the try, so the finally never deletes a
			// reference that was not created.
			var native_messageIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (messageIds);
			try {
				// Stack-allocated argument slot, released when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference on both normal return and exception, so repeated calls
				// do not fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messageIds);
				// Holds the managed list alive until Java has returned.
				global::System.GC.KeepAlive (messageIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='insertInternal' and count(parameter)=1 and parameter[1][@type='com.elnonix.messagecenter.MessageEntity']]"
		[global::Android.Runtime.Register ("insertInternal", "(Lcom/elnonix/messagecenter/MessageEntity;)V", "")]
		protected override unsafe void InsertInternal (global::ElnoNix.MessageCenter.MessageEntity message)
		{
			// Passes one MessageEntity; its existing handle is used directly, so no local
			// reference is created or freed.
			const string __id = "insertInternal.(Lcom/elnonix/messagecenter/MessageEntity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes IntPtr.Zero and reaches Java as null.
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the entity, and so its Java peer, alive through the call.
				global::System.GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='insertMessagesInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.elnonix.messagecenter.MessageEntity&gt;']]"
		[global::Android.Runtime.Register ("insertMessagesInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void InsertMessagesInternal (global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity> messages)
		{
			// Key for insertMessagesInternal, which takes a List of entities.
			const string __id = "insertMessagesInternal.(Ljava/util/List;)V";
			var native_messages = global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity>.ToLocalJniHandle (messages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messages);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary list reference even if the insert threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_messages);
				global::System.GC.KeepAlive (messages);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='markMessagesDeletedInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesDeletedInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void MarkMessagesDeletedInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesDeletedInternal; argument handling matches the other id-list
			// methods.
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='markMessagesReadInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesReadInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void MarkMessagesReadInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesReadInternal.
			const string __id = "markMessagesReadInternal.(Ljava/util/List;)V";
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='markMessagesReadOriginInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesReadOriginInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void MarkMessagesReadOriginInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesReadOriginInternal, a distinct Java method with the same
			// signature as markMessagesReadInternal.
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='markMessagesUnreadInternal' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("markMessagesUnreadInternal", "(Ljava/util/List;)V", "")]
		protected override unsafe void MarkMessagesUnreadInternal (global::System.Collections.Generic.IList<string> messageIds)
		{
			// Key for markMessagesUnreadInternal.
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.messagecenter']/class[@name='MessageDao_Impl']/method[@name='messageExistsInternal' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("messageExistsInternal", "(Ljava/lang/String;)Z", "")]
		protected override unsafe bool MessageExistsInternal (string id)
		{
			// Key for messageExistsInternal: String in, boolean (Z) out.
			const string __id = "messageExistsInternal.(Ljava/lang/String;)Z";
			// Makes a new Java string from id; it is owned here and deleted in the finally block.
			var native_id = global::Android.Runtime.JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				// The Java boolean comes back directly as a C# bool.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the string reference whether or not the call threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			}
		}

	}
}
