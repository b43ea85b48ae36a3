/*
 * Exposes a Java message-store class to managed code as an abstract peer, and lets managed
 * subclasses supply the Java methods whose names end in Internal. Each public virtual member sends
 * its call into Java through the shared _members table. It converts managed lists and strings to
 * JNI references and releases the local ones afterward. Each protected member is registered with a
 * handler getter that builds a delegate to a static n_ callback once and caches it. When Java
 * calls that method, the callback finds the managed peer for the Java object, converts the
 * arguments and invokes the managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.MessageCenter
{
	/// <summary>
	/// Ties this type to the Java class com/elnonix/messagecenter/MessageDao. DoNotGenerateAcw=true
	/// means no Java wrapper class is produced for this type itself, so it relies on that Java
	/// class already existing.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/messagecenter/MessageDao", DoNotGenerateAcw=true)]
	public abstract class MessageDao : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference of the bound Java class, read from _members, so it always matches
		/// ThresholdClass below.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the shared member table, so lookups made through the
		/// base resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Same class handle as class_ref, taken from the single _members entry so these members
		/// can never disagree about which Java class is bound.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override unsafe IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Always typeof(MessageDao), as registered in _members, even when the instance's runtime
		/// type is a subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override unsafe global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Built once when the type initializes and shared by every instance. It pairs the JNI
		/// class name with typeof(MessageDao), and every __id string below is looked up through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/messagecenter/MessageDao", typeof (MessageDao));

		/// <summary>
		/// Wraps a Java object that already exists. transfer states whether this peer takes over
		/// the passed reference or leaves its release to the caller.
		/// </summary>
		protected MessageDao (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Registered as the Java no-argument constructor "()V"; the empty third string means it
		/// needs no connector method.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MessageDao () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be set at this point, for example when the runtime builds this
			// peer for a Java object that was constructed first. Returning here prevents a second
			// Java object from being created for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object. GetType() is passed so the lookup uses the managed type
			// actually being constructed, which for this abstract class is always a subclass.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Takes ownership of the returned local reference. This must happen before
			// FinishCreateInstance so the Java constructor is invoked on a peer that already holds
			// a valid handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the allocated object; null means there are
			// no constructor arguments.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached callback for getLocallyDeletedMessages; stays null until the handler getter is
		/// first asked for it.
		/// </summary>
		static Delegate? cb_getLocallyDeletedMessages;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on LocallyDeletedMessages. The first
		/// call wraps n_GetLocallyDeletedMessages with JNINativeWrapper.CreateDelegate, and later
		/// calls return the same delegate.
		/// </summary>
		static Delegate GetGetLocallyDeletedMessagesHandler ()
		{
			if (cb_getLocallyDeletedMessages == null)
				cb_getLocallyDeletedMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocallyDeletedMessages);
			return cb_getLocallyDeletedMessages;
		}

		/// <summary>
		/// Java enters here with its JNI environment and its own object reference. DoNotTransfer
		/// finds the managed peer without taking that reference, reads LocallyDeletedMessages (a
		/// subclass override if one exists), and returns the list as a new local reference that
		/// Java receives as the method result.
		/// </summary>
		static IntPtr n_GetLocallyDeletedMessages (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LocallyDeletedMessages);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java list from getLocallyDeletedMessages and exposes it as an IList of
		/// MessageEntity.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> LocallyDeletedMessages {
			[global::Android.Runtime.Register ("getLocallyDeletedMessages", "()Ljava/util/List;", "GetGetLocallyDeletedMessagesHandler")]
			get {
				// The id is the Java method name, a dot, and its JNI signature.
				// "()Ljava/util/List;" reads as no parameters and a java.util.List result.
				const string __id = "getLocallyDeletedMessages.()Ljava/util/List;";
				try {
					// No parameters, so the argument pointer is null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the new list wrapper.
					// That is why, unlike the argument-taking methods below, nothing is deleted
					// here.
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback for getLocallyDeletedMessagesInternal, created on first demand like the
		/// one above.
		/// </summary>
		static Delegate? cb_getLocallyDeletedMessagesInternal;
#pragma warning disable 0169
		/// <summary>
		/// Connector for LocallyDeletedMessagesInternal; lazily wraps
		/// n_GetLocallyDeletedMessagesInternal and reuses it afterward.
		/// </summary>
		static Delegate GetGetLocallyDeletedMessagesInternalHandler ()
		{
			if (cb_getLocallyDeletedMessagesInternal == null)
				cb_getLocallyDeletedMessagesInternal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocallyDeletedMessagesInternal);
			return cb_getLocallyDeletedMessagesInternal;
		}

		/// <summary>
		/// Reached when Java calls getLocallyDeletedMessagesInternal on an object backed by a
		/// managed subclass. It returns that subclass's list as a fresh local reference.
		/// </summary>
		static IntPtr n_GetLocallyDeletedMessagesInternal (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LocallyDeletedMessagesInternal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Every concrete subclass must supply this list. The managed side never calls into Java
		/// for it; only Java reaches it, through the callback above.
		/// </summary>
		protected abstract global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> LocallyDeletedMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyDeletedMessagesInternal", "()Ljava/util/List;", "GetGetLocallyDeletedMessagesInternalHandler")]
			get;
		}

		/// <summary>
		/// Cached callback for getLocallyReadMessages.
		/// </summary>
		static Delegate? cb_getLocallyReadMessages;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_GetLocallyReadMessages on first request and returns the cached
		/// one afterward.
		/// </summary>
		static Delegate GetGetLocallyReadMessagesHandler ()
		{
			if (cb_getLocallyReadMessages == null)
				cb_getLocallyReadMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocallyReadMessages);
			return cb_getLocallyReadMessages;
		}

		/// <summary>
		/// Resolves the managed peer without owning Java's reference, reads LocallyReadMessages and
		/// converts it to a local reference for Java.
		/// </summary>
		static IntPtr n_GetLocallyReadMessages (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LocallyReadMessages);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java list of locally read messages through getLocallyReadMessages.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> LocallyReadMessages {
			[global::Android.Runtime.Register ("getLocallyReadMessages", "()Ljava/util/List;", "GetGetLocallyReadMessagesHandler")]
			get {
				const string __id = "getLocallyReadMessages.()Ljava/util/List;";
				try {
					// Same pattern as LocallyDeletedMessages: no arguments, and the object result
					// is returned as a local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper owns the returned reference (TransferLocalRef), so no manual
					// release follows.
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback for getLocallyReadMessagesInternal.
		/// </summary>
		static Delegate? cb_getLocallyReadMessagesInternal;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetLocallyReadMessagesInternal for registration as the Java method's
		/// native side.
		/// </summary>
		static Delegate GetGetLocallyReadMessagesInternalHandler ()
		{
			if (cb_getLocallyReadMessagesInternal == null)
				cb_getLocallyReadMessagesInternal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocallyReadMessagesInternal);
			return cb_getLocallyReadMessagesInternal;
		}

		/// <summary>
		/// Converts the subclass's LocallyReadMessagesInternal list into a local reference returned
		/// to Java.
		/// </summary>
		static IntPtr n_GetLocallyReadMessagesInternal (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LocallyReadMessagesInternal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract getter that subclasses implement; Java reaches it through
		/// GetGetLocallyReadMessagesInternalHandler.
		/// </summary>
		protected abstract global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> LocallyReadMessagesInternal {
			[global::Android.Runtime.Register ("getLocallyReadMessagesInternal", "()Ljava/util/List;", "GetGetLocallyReadMessagesInternalHandler")]
			get;
		}

		/// <summary>
		/// Cached callback for getMessageIds.
		/// </summary>
		static Delegate? cb_getMessageIds;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MessageIds; creates the delegate once and reuses it.
		/// </summary>
		static Delegate GetGetMessageIdsHandler ()
		{
			if (cb_getMessageIds == null)
				cb_getMessageIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageIds);
			return cb_getMessageIds;
		}

		/// <summary>
		/// Unlike the entity lists, the elements here are strings, so JavaList&lt;string?&gt;
		/// marshals each entry as a java.lang.String.
		/// </summary>
		static IntPtr n_GetMessageIds (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MessageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the message id strings through Java's getMessageIds.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<string?> MessageIds {
			[global::Android.Runtime.Register ("getMessageIds", "()Ljava/util/List;", "GetGetMessageIdsHandler")]
			get {
				const string __id = "getMessageIds.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The result wrapper takes ownership of the returned local reference.
					return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback for getMessageIdsInternal.
		/// </summary>
		static Delegate? cb_getMessageIdsInternal;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_GetMessageIdsInternal on first use.
		/// </summary>
		static Delegate GetGetMessageIdsInternalHandler ()
		{
			if (cb_getMessageIdsInternal == null)
				cb_getMessageIdsInternal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageIdsInternal);
			return cb_getMessageIdsInternal;
		}

		/// <summary>
		/// Returns the subclass's MessageIdsInternal to Java as a local reference to a
		/// java.util.List of strings.
		/// </summary>
		static IntPtr n_GetMessageIdsInternal (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MessageIdsInternal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract id list supplied by subclasses and read only from the Java side.
		/// </summary>
		protected abstract global::System.Collections.Generic.IList<string?> MessageIdsInternal {
			[global::Android.Runtime.Register ("getMessageIdsInternal", "()Ljava/util/List;", "GetGetMessageIdsInternalHandler")]
			get;
		}

		/// <summary>
		/// Cached callback for getMessages.
		/// </summary>
		static Delegate? cb_getMessages;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Messages; the delegate is created once and then shared by all instances.
		/// </summary>
		static Delegate GetGetMessagesHandler ()
		{
			if (cb_getMessages == null)
				cb_getMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessages);
			return cb_getMessages;
		}

		/// <summary>
		/// Finds the peer for Java's object without owning the reference, reads Messages and hands
		/// the list back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetMessages (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Messages);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the full message list through Java's getMessages.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> Messages {
			[global::Android.Runtime.Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler")]
			get {
				const string __id = "getMessages.()Ljava/util/List;";
				try {
					// Object-returning virtual call with no arguments; __rm carries the local
					// reference to the Java list.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback for getMessagesInternal.
		/// </summary>
		static Delegate? cb_getMessagesInternal;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetMessagesInternal.
		/// </summary>
		static Delegate GetGetMessagesInternalHandler ()
		{
			if (cb_getMessagesInternal == null)
				cb_getMessagesInternal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessagesInternal);
			return cb_getMessagesInternal;
		}

		/// <summary>
		/// Converts the subclass's MessagesInternal result into a local reference for Java.
		/// </summary>
		static IntPtr n_GetMessagesInternal (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MessagesInternal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract message list that each subclass must provide.
		/// </summary>
		protected abstract global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> MessagesInternal {
			[global::Android.Runtime.Register ("getMessagesInternal", "()Ljava/util/List;", "GetGetMessagesInternalHandler")]
			get;
		}

		/// <summary>
		/// Cached callback for deleteAllMessages; its delegate type is Action because the Java
		/// method returns void.
		/// </summary>
		static Delegate? cb_deleteAllMessages;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DeleteAllMessages; creates the delegate on first request and reuses it.
		/// </summary>
		static Delegate GetDeleteAllMessagesHandler ()
		{
			if (cb_deleteAllMessages == null)
				cb_deleteAllMessages = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteAllMessages);
			return cb_deleteAllMessages;
		}

		/// <summary>
		/// Resolves the managed peer and runs DeleteAllMessages on it. Nothing is returned to Java
		/// because the signature ends in V.
		/// </summary>
		static void n_DeleteAllMessages (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DeleteAllMessages ();
		}
#pragma warning restore 0169

		/// <summary>
		/// "()V" means no parameters and no result.
		/// </summary>
		[global::Android.Runtime.Register ("deleteAllMessages", "()V", "GetDeleteAllMessagesHandler")]
		public virtual unsafe void DeleteAllMessages ()
		{
			const string __id = "deleteAllMessages.()V";
			try {
				// No parameters, so null is passed for the argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for deleteAllMessagesInternal.
		/// </summary>
		static Delegate? cb_deleteAllMessagesInternal;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for n_DeleteAllMessagesInternal.
		/// </summary>
		static Delegate GetDeleteAllMessagesInternalHandler ()
		{
			if (cb_deleteAllMessagesInternal == null)
				cb_deleteAllMessagesInternal = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteAllMessagesInternal);
			return cb_deleteAllMessagesInternal;
		}

		/// <summary>
		/// Lets Java run a managed subclass's DeleteAllMessagesInternal on the peer of its object.
		/// </summary>
		static void n_DeleteAllMessagesInternal (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DeleteAllMessagesInternal ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; subclasses decide how all messages are removed.
		/// </summary>
		[global::Android.Runtime.Register ("deleteAllMessagesInternal", "()V", "GetDeleteAllMessagesInternalHandler")]
		protected abstract void DeleteAllMessagesInternal ();

		/// <summary>
		/// Cached callback for deleteMessages taking a java.util.List.
		/// </summary>
		static Delegate? cb_deleteMessages_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DeleteMessages; creates the delegate once.
		/// </summary>
		static Delegate GetDeleteMessages_Ljava_util_List_Handler ()
		{
			if (cb_deleteMessages_Ljava_util_List_ == null)
				cb_deleteMessages_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteMessages_Ljava_util_List_);
			return cb_deleteMessages_Ljava_util_List_;
		}

		/// <summary>
		/// Java's list argument arrives as native_messageIds. DoNotTransfer means the managed list
		/// wrapper does not release that reference, which stays owned by the Java caller.
		/// </summary>
		static void n_DeleteMessages_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operator only silences nullability analysis; it performs no
			// check.
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.DeleteMessages (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(Ljava/util/List;)V" reads as one java.util.List parameter and a void result.
		/// </summary>
		[global::Android.Runtime.Register ("deleteMessages", "(Ljava/util/List;)V", "GetDeleteMessages_Ljava_util_List_Handler")]
		public virtual unsafe void DeleteMessages (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "deleteMessages.(Ljava/util/List;)V";
			// Creates a local reference to a Java list holding the ids. This method owns it until
			// the finally block.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				// One argument slot on the stack. It lives only until this method returns, which
				// is long enough for the synchronous Java call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so the local reference is freed even if the Java call
				// throws. Local references are limited per native frame, and repeated calls
				// without this could exhaust them.
				JNIEnv.DeleteLocalRef (native_messageIds);
				// Keeps messageIds reachable until the Java call has finished, so it cannot be
				// collected while its converted form is still in use.
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for deleteMessagesBatchInternal.
		/// </summary>
		static Delegate? cb_deleteMessagesBatchInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_DeleteMessagesBatchInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetDeleteMessagesBatchInternal_Ljava_util_List_Handler ()
		{
			if (cb_deleteMessagesBatchInternal_Ljava_util_List_ == null)
				cb_deleteMessagesBatchInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteMessagesBatchInternal_Ljava_util_List_);
			return cb_deleteMessagesBatchInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's list of ids without taking its reference and passes it to the subclass's
		/// DeleteMessagesBatchInternal.
		/// </summary>
		static void n_DeleteMessagesBatchInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.DeleteMessagesBatchInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract batch delete over a list of ids; implemented by subclasses and invoked from
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("deleteMessagesBatchInternal", "(Ljava/util/List;)V", "GetDeleteMessagesBatchInternal_Ljava_util_List_Handler")]
		protected abstract void DeleteMessagesBatchInternal (global::System.Collections.Generic.IList<string?> messageIds);

		/// <summary>
		/// Cached callback for deleteMessagesInternal.
		/// </summary>
		static Delegate? cb_deleteMessagesInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DeleteMessagesInternal; creates the delegate on first request.
		/// </summary>
		static Delegate GetDeleteMessagesInternal_Ljava_util_List_Handler ()
		{
			if (cb_deleteMessagesInternal_Ljava_util_List_ == null)
				cb_deleteMessagesInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteMessagesInternal_Ljava_util_List_);
			return cb_deleteMessagesInternal_Ljava_util_List_;
		}

		/// <summary>
		/// When Java calls deleteMessagesInternal, this runs the managed DeleteMessagesInternal,
		/// which is the Java call below unless a subclass overrides it.
		/// </summary>
		static void n_DeleteMessagesInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.DeleteMessagesInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike the other Internal members this one is virtual with a body. By default it
		/// forwards to Java's deleteMessagesInternal, and subclasses may override it.
		/// </summary>
		[global::Android.Runtime.Register ("deleteMessagesInternal", "(Ljava/util/List;)V", "GetDeleteMessagesInternal_Ljava_util_List_Handler")]
		protected virtual unsafe void DeleteMessagesInternal (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "deleteMessagesInternal.(Ljava/util/List;)V";
			// Local Java list built from messageIds, released in the finally block.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the argument reference whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for insert taking a MessageEntity.
		/// </summary>
		static Delegate? cb_insert_Lcom_elnonix_messagecenter_MessageEntity_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_Insert_Lcom_elnonix_messagecenter_MessageEntity_.
		/// </summary>
		static Delegate GetInsert_Lcom_elnonix_messagecenter_MessageEntity_Handler ()
		{
			if (cb_insert_Lcom_elnonix_messagecenter_MessageEntity_ == null)
				cb_insert_Lcom_elnonix_messagecenter_MessageEntity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Insert_Lcom_elnonix_messagecenter_MessageEntity_);
			return cb_insert_Lcom_elnonix_messagecenter_MessageEntity_;
		}

		/// <summary>
		/// Java passes its MessageEntity reference as native_message.
		/// </summary>
		static void n_Insert_Lcom_elnonix_messagecenter_MessageEntity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or creates the managed MessageEntity peer for that reference without taking
			// ownership of it.
			var message = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageEntity> (native_message, JniHandleOwnership.DoNotTransfer)!;
			__this.Insert (message);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature reads as one com/elnonix/messagecenter/MessageEntity parameter and a void
		/// result.
		/// </summary>
		[global::Android.Runtime.Register ("insert", "(Lcom/elnonix/messagecenter/MessageEntity;)V", "GetInsert_Lcom_elnonix_messagecenter_MessageEntity_Handler")]
		public virtual unsafe void Insert (global::ElnoNix.MessageCenter.MessageEntity? message)
		{
			const string __id = "insert.(Lcom/elnonix/messagecenter/MessageEntity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null message is sent as IntPtr.Zero, so Java receives null. Otherwise the
				// entity's existing handle is passed directly; no new local reference is created,
				// so there is nothing to delete afterward.
				__args [0] = new JniArgumentValue (message == null ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps message alive until Java returns, so its handle stays valid throughout the
				// call.
				global::System.GC.KeepAlive (message);
			}
		}

		/// <summary>
		/// Cached callback for insertInternal.
		/// </summary>
		static Delegate? cb_insertInternal_Lcom_elnonix_messagecenter_MessageEntity_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_InsertInternal_Lcom_elnonix_messagecenter_MessageEntity_ once.
		/// </summary>
		static Delegate GetInsertInternal_Lcom_elnonix_messagecenter_MessageEntity_Handler ()
		{
			if (cb_insertInternal_Lcom_elnonix_messagecenter_MessageEntity_ == null)
				cb_insertInternal_Lcom_elnonix_messagecenter_MessageEntity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InsertInternal_Lcom_elnonix_messagecenter_MessageEntity_);
			return cb_insertInternal_Lcom_elnonix_messagecenter_MessageEntity_;
		}

		/// <summary>
		/// Resolves both the DAO peer and the entity peer, then calls the subclass's
		/// InsertInternal.
		/// </summary>
		static void n_InsertInternal_Lcom_elnonix_messagecenter_MessageEntity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var message = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageEntity> (native_message, JniHandleOwnership.DoNotTransfer)!;
			__this.InsertInternal (message);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract single-message insert implemented by subclasses and reached from Java.
		/// </summary>
		[global::Android.Runtime.Register ("insertInternal", "(Lcom/elnonix/messagecenter/MessageEntity;)V", "GetInsertInternal_Lcom_elnonix_messagecenter_MessageEntity_Handler")]
		protected abstract void InsertInternal (global::ElnoNix.MessageCenter.MessageEntity? message);

		/// <summary>
		/// Cached callback for insertMessages.
		/// </summary>
		static Delegate? cb_insertMessages_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for InsertMessages; creates the delegate on first request.
		/// </summary>
		static Delegate GetInsertMessages_Ljava_util_List_Handler ()
		{
			if (cb_insertMessages_Ljava_util_List_ == null)
				cb_insertMessages_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InsertMessages_Ljava_util_List_);
			return cb_insertMessages_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's list of entities without taking its reference and calls InsertMessages
		/// on the peer.
		/// </summary>
		static void n_InsertMessages_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messages)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messages = global::Android.Runtime.JavaList<ElnoNix.MessageCenter.MessageEntity?>.FromJniHandle (native_messages, JniHandleOwnership.DoNotTransfer)!;
			__this.InsertMessages (messages);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends a list of MessageEntity objects to Java's insertMessages.
		/// </summary>
		[global::Android.Runtime.Register ("insertMessages", "(Ljava/util/List;)V", "GetInsertMessages_Ljava_util_List_Handler")]
		public virtual unsafe void InsertMessages (global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?>? messages)
		{
			const string __id = "insertMessages.(Ljava/util/List;)V";
			// Builds a Java list from messages; this method owns the local reference and releases
			// it in finally.
			IntPtr native_messages = global::Android.Runtime.JavaList<global::ElnoNix.MessageCenter.MessageEntity?>.ToLocalJniHandle (messages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messages);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the list reference even when Java throws.
				JNIEnv.DeleteLocalRef (native_messages);
				// Holds messages reachable until the call returns.
				global::System.GC.KeepAlive (messages);
			}
		}

		/// <summary>
		/// Cached callback for insertMessagesInternal.
		/// </summary>
		static Delegate? cb_insertMessagesInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_InsertMessagesInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetInsertMessagesInternal_Ljava_util_List_Handler ()
		{
			if (cb_insertMessagesInternal_Ljava_util_List_ == null)
				cb_insertMessagesInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InsertMessagesInternal_Ljava_util_List_);
			return cb_insertMessagesInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Hands Java's entity list to the subclass's InsertMessagesInternal as an IList.
		/// </summary>
		static void n_InsertMessagesInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messages)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messages = global::Android.Runtime.JavaList<ElnoNix.MessageCenter.MessageEntity?>.FromJniHandle (native_messages, JniHandleOwnership.DoNotTransfer)!;
			__this.InsertMessagesInternal (messages);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract bulk insert that subclasses implement.
		/// </summary>
		[global::Android.Runtime.Register ("insertMessagesInternal", "(Ljava/util/List;)V", "GetInsertMessagesInternal_Ljava_util_List_Handler")]
		protected abstract void InsertMessagesInternal (global::System.Collections.Generic.IList<global::ElnoNix.MessageCenter.MessageEntity?> messages);

		/// <summary>
		/// Cached callback for markMessagesDeleted.
		/// </summary>
		static Delegate? cb_markMessagesDeleted_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MarkMessagesDeleted; creates the delegate once.
		/// </summary>
		static Delegate GetMarkMessagesDeleted_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesDeleted_Ljava_util_List_ == null)
				cb_markMessagesDeleted_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesDeleted_Ljava_util_List_);
			return cb_markMessagesDeleted_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's id list and runs MarkMessagesDeleted on the managed peer.
		/// </summary>
		static void n_MarkMessagesDeleted_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesDeleted (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a list of ids to Java's markMessagesDeleted.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesDeleted", "(Ljava/util/List;)V", "GetMarkMessagesDeleted_Ljava_util_List_Handler")]
		public virtual unsafe void MarkMessagesDeleted (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "markMessagesDeleted.(Ljava/util/List;)V";
			// Local Java list of ids, owned here until the finally block releases it.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so the reference is freed even on failure.
				JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for markMessagesDeletedInternal.
		/// </summary>
		static Delegate? cb_markMessagesDeletedInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_MarkMessagesDeletedInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetMarkMessagesDeletedInternal_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesDeletedInternal_Ljava_util_List_ == null)
				cb_markMessagesDeletedInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesDeletedInternal_Ljava_util_List_);
			return cb_markMessagesDeletedInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Forwards Java's id list to the subclass's MarkMessagesDeletedInternal.
		/// </summary>
		static void n_MarkMessagesDeletedInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesDeletedInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; subclasses decide how messages are flagged as deleted.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesDeletedInternal", "(Ljava/util/List;)V", "GetMarkMessagesDeletedInternal_Ljava_util_List_Handler")]
		protected abstract void MarkMessagesDeletedInternal (global::System.Collections.Generic.IList<string?> messageIds);

		/// <summary>
		/// Cached callback for markMessagesRead.
		/// </summary>
		static Delegate? cb_markMessagesRead_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MarkMessagesRead; builds the delegate on first use.
		/// </summary>
		static Delegate GetMarkMessagesRead_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesRead_Ljava_util_List_ == null)
				cb_markMessagesRead_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesRead_Ljava_util_List_);
			return cb_markMessagesRead_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's id list without owning it and calls MarkMessagesRead on the peer.
		/// </summary>
		static void n_MarkMessagesRead_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesRead (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends ids to Java's markMessagesRead.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesRead", "(Ljava/util/List;)V", "GetMarkMessagesRead_Ljava_util_List_Handler")]
		public virtual unsafe void MarkMessagesRead (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "markMessagesRead.(Ljava/util/List;)V";
			// Java list reference created for the call and released below.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed in finally regardless of how the Java call ends.
				JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for markMessagesReadInternal.
		/// </summary>
		static Delegate? cb_markMessagesReadInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_MarkMessagesReadInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetMarkMessagesReadInternal_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesReadInternal_Ljava_util_List_ == null)
				cb_markMessagesReadInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesReadInternal_Ljava_util_List_);
			return cb_markMessagesReadInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Passes Java's id list to the subclass's MarkMessagesReadInternal.
		/// </summary>
		static void n_MarkMessagesReadInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesReadInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract read-marking that subclasses implement.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesReadInternal", "(Ljava/util/List;)V", "GetMarkMessagesReadInternal_Ljava_util_List_Handler")]
		protected abstract void MarkMessagesReadInternal (global::System.Collections.Generic.IList<string?> messageIds);

		/// <summary>
		/// Cached callback for markMessagesReadOrigin.
		/// </summary>
		static Delegate? cb_markMessagesReadOrigin_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MarkMessagesReadOrigin; creates the delegate once.
		/// </summary>
		static Delegate GetMarkMessagesReadOrigin_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesReadOrigin_Ljava_util_List_ == null)
				cb_markMessagesReadOrigin_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesReadOrigin_Ljava_util_List_);
			return cb_markMessagesReadOrigin_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's id list and calls MarkMessagesReadOrigin on the managed peer.
		/// </summary>
		static void n_MarkMessagesReadOrigin_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesReadOrigin (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends ids to Java's markMessagesReadOrigin; it uses the same list marshaling as
		/// MarkMessagesRead.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesReadOrigin", "(Ljava/util/List;)V", "GetMarkMessagesReadOrigin_Ljava_util_List_Handler")]
		public virtual unsafe void MarkMessagesReadOrigin (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "markMessagesReadOrigin.(Ljava/util/List;)V";
			// Local Java list reference owned by this call.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so the reference is freed even if Java throws.
				JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for markMessagesReadOriginInternal.
		/// </summary>
		static Delegate? cb_markMessagesReadOriginInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_MarkMessagesReadOriginInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetMarkMessagesReadOriginInternal_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesReadOriginInternal_Ljava_util_List_ == null)
				cb_markMessagesReadOriginInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesReadOriginInternal_Ljava_util_List_);
			return cb_markMessagesReadOriginInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Hands Java's id list to the subclass's MarkMessagesReadOriginInternal.
		/// </summary>
		static void n_MarkMessagesReadOriginInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesReadOriginInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; subclasses supply the behavior behind markMessagesReadOriginInternal.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesReadOriginInternal", "(Ljava/util/List;)V", "GetMarkMessagesReadOriginInternal_Ljava_util_List_Handler")]
		protected abstract void MarkMessagesReadOriginInternal (global::System.Collections.Generic.IList<string?> messageIds);

		/// <summary>
		/// Cached callback for markMessagesUnread.
		/// </summary>
		static Delegate? cb_markMessagesUnread_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MarkMessagesUnread; creates the delegate on first use.
		/// </summary>
		static Delegate GetMarkMessagesUnread_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesUnread_Ljava_util_List_ == null)
				cb_markMessagesUnread_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesUnread_Ljava_util_List_);
			return cb_markMessagesUnread_Ljava_util_List_;
		}

		/// <summary>
		/// Converts Java's id list and runs MarkMessagesUnread on the peer.
		/// </summary>
		static void n_MarkMessagesUnread_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesUnread (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends ids to Java's markMessagesUnread.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesUnread", "(Ljava/util/List;)V", "GetMarkMessagesUnread_Ljava_util_List_Handler")]
		public virtual unsafe void MarkMessagesUnread (global::System.Collections.Generic.IList<string?>? messageIds)
		{
			const string __id = "markMessagesUnread.(Ljava/util/List;)V";
			// Java list reference created for the call and freed in finally.
			IntPtr native_messageIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (messageIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed whether or not the call succeeds.
				JNIEnv.DeleteLocalRef (native_messageIds);
				global::System.GC.KeepAlive (messageIds);
			}
		}

		/// <summary>
		/// Cached callback for markMessagesUnreadInternal.
		/// </summary>
		static Delegate? cb_markMessagesUnreadInternal_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_MarkMessagesUnreadInternal_Ljava_util_List_.
		/// </summary>
		static Delegate GetMarkMessagesUnreadInternal_Ljava_util_List_Handler ()
		{
			if (cb_markMessagesUnreadInternal_Ljava_util_List_ == null)
				cb_markMessagesUnreadInternal_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesUnreadInternal_Ljava_util_List_);
			return cb_markMessagesUnreadInternal_Ljava_util_List_;
		}

		/// <summary>
		/// Passes Java's id list to the subclass's MarkMessagesUnreadInternal.
		/// </summary>
		static void n_MarkMessagesUnreadInternal_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var messageIds = global::Android.Runtime.JavaList<string?>.FromJniHandle (native_messageIds, JniHandleOwnership.DoNotTransfer)!;
			__this.MarkMessagesUnreadInternal (messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract unread-marking implemented by subclasses.
		/// </summary>
		[global::Android.Runtime.Register ("markMessagesUnreadInternal", "(Ljava/util/List;)V", "GetMarkMessagesUnreadInternal_Ljava_util_List_Handler")]
		protected abstract void MarkMessagesUnreadInternal (global::System.Collections.Generic.IList<string?> messageIds);

		/// <summary>
		/// Cached callback for messageExists. Its Func ends in bool because the Java method returns
		/// a boolean.
		/// </summary>
		static Delegate? cb_messageExists_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MessageExists; creates the delegate once.
		/// </summary>
		static Delegate GetMessageExists_Ljava_lang_String_Handler ()
		{
			if (cb_messageExists_Ljava_lang_String_ == null)
				cb_messageExists_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_MessageExists_Ljava_lang_String_);
			return cb_messageExists_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes the id as a java.lang.String reference, and the boolean result goes straight
		/// back to Java.
		/// </summary>
		static bool n_MessageExists_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageId)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java string into a managed string without releasing the caller's
			// reference.
			var messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.MessageExists (messageId);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// "(Ljava/lang/String;)Z" reads as one String parameter and a boolean result.
		/// </summary>
		[global::Android.Runtime.Register ("messageExists", "(Ljava/lang/String;)Z", "GetMessageExists_Ljava_lang_String_Handler")]
		public virtual unsafe bool MessageExists (string? messageId)
		{
			const string __id = "messageExists.(Ljava/lang/String;)Z";
			// Creates a local Java string for messageId; this method owns it until the finally
			// block.
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_messageId);
				// Boolean-returning virtual call; the result needs no conversion beyond the bool
				// returned here.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the string reference after the result has been read, including when Java
				// throws.
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

		/// <summary>
		/// Cached callback for messageExistsInternal.
		/// </summary>
		static Delegate? cb_messageExistsInternal_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_MessageExistsInternal_Ljava_lang_String_.
		/// </summary>
		static Delegate GetMessageExistsInternal_Ljava_lang_String_Handler ()
		{
			if (cb_messageExistsInternal_Ljava_lang_String_ == null)
				cb_messageExistsInternal_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_MessageExistsInternal_Ljava_lang_String_);
			return cb_messageExistsInternal_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts Java's string argument and returns the subclass's MessageExistsInternal answer
		/// to Java.
		/// </summary>
		static bool n_MessageExistsInternal_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.MessageCenter.MessageDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.MessageExistsInternal (id);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract existence check that each subclass must implement; it is reached only from
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("messageExistsInternal", "(Ljava/lang/String;)Z", "GetMessageExistsInternal_Ljava_lang_String_Handler")]
		protected abstract bool MessageExistsInternal (string? id);

	}
}
