/*
 * Exposes the Java class io/branch/referral/BranchShortLinkBuilder to managed code, and routes
 * calls from Java back into managed overrides. Each Java method has a managed wrapper that turns
 * its arguments into JNI values and calls the Java method through the shared _members table by its
 * name and signature string. The wrapper then wraps or converts the returned reference and frees
 * any local references it made. A matching static n_ method does the reverse: when Java invokes
 * the method on an object, it resolves the managed peer, converts the arguments, and calls the
 * virtual member so a managed override runs. It reaches that method through a delegate that is
 * built lazily and cached by the handler named in the Register attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using IO.Branch.Referral;
using Android.Runtime;
using Java.Interop;

namespace IO.Branch.Referral {
    /// <summary>
    /// Binds this managed type to the Java class name; DoNotGenerateAcw means no extra Java
    /// callable wrapper is produced for this type, so the existing Java class is used directly.
    /// </summary>
    [Register ("io/branch/referral/BranchShortLinkBuilder", DoNotGenerateAcw = true)]
    public class BranchShortLinkBuilder : BranchUrlBuilder {
        /// <summary>
        /// Shared method and constructor table for the Java class, with BranchShortLinkBuilder
        /// recorded as its managed peer type; every wrapper below calls through it with
        /// "name.signature" strings, which must match the Java declarations exactly or the lookup
        /// fails at call time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("io/branch/referral/BranchShortLinkBuilder", typeof (BranchShortLinkBuilder));

        /// <summary>
        /// JNI handle of the Java class object, taken from _members; the reference belongs to
        /// _members, so callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns this class's own table so that base-class helpers resolve members against
        /// BranchShortLinkBuilder rather than BranchUrlBuilder.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The Java class handle and the managed type below tell the Java.Lang.Object base which
        /// type this peer layer describes, so it can compare that with an instance's actual runtime
        /// type.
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
        /// Used by the runtime to wrap a Java object that already exists, such as a builder
        /// returned from a Java call; transfer says whether this wrapper takes over the JNI
        /// reference or leaves it with the caller.
        /// </summary>
        protected BranchShortLinkBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe BranchShortLinkBuilder (global::Android.Content.Context context)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            // A non-zero handle means a Java object is already attached to this instance, so
            // creating a second Java object is skipped.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The argument array lives on the stack only for the duration of the JNI call; a
                // null context is sent to Java as a JNI null.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                // Passing GetType() rather than this class lets a managed subclass be created as
                // the Java class registered for it, so its overrides stay reachable from Java.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
                // The handle is set before FinishCreateInstance runs the Java constructor, so
                // calls made back into managed code during construction find this instance;
                // TransferLocalRef makes this wrapper own the new reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps the managed context wrapper from being collected, and its Java reference
                // released, while the Java constructor is still using its handle.
                GC.KeepAlive (context);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of getShortUrl; it is built once on first use
        /// and reused after that.
        /// </summary>
        static Delegate cb_getShortUrl;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on ShortUrl and called when native methods are
        /// registered for a managed subclass; CreateDelegate wraps n_GetShortUrl so managed
        /// exceptions are caught at the native boundary instead of escaping into Java frames.
        /// </summary>
        static Delegate GetGetShortUrlHandler ()
        {
            if (cb_getShortUrl == null)
                cb_getShortUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetShortUrl);
            return cb_getShortUrl;
        }

        /// <summary>
        /// Finds the managed object for the borrowed Java reference (DoNotTransfer, since the
        /// reference belongs to the JNI call) and reads ShortUrl so that a managed override runs.
        /// The string is returned as a new Java string, and a null string becomes a JNI null.
        /// </summary>
        static IntPtr n_GetShortUrl (IntPtr jnienv, IntPtr native__this)
        {
            return Android.Runtime.JNIEnv.NewString (Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer).ShortUrl);
        }
#pragma warning restore 0169

        public virtual unsafe string ShortUrl {
            // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='getShortUrl' and count(parameter)=0]"
            [Register ("getShortUrl", "()Ljava/lang/String;", "GetGetShortUrlHandler")]
            get {
                // getShortUrl takes no arguments, so the argument pointer is null; GetString with
                // TransferLocalRef converts the Java string and deletes the local reference, and a
                // null Java result yields null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getShortUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of addParameters, filled by the handler below
        /// on first use.
        /// </summary>
        static Delegate cb_addParameters_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
        static Delegate GetAddParameters_Ljava_lang_String_Ljava_lang_Object_Handler ()
        {
            if (cb_addParameters_Ljava_lang_String_Ljava_lang_Object_ == null)
                cb_addParameters_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_AddParameters_Ljava_lang_String_Ljava_lang_Object_);
            return cb_addParameters_Ljava_lang_String_Ljava_lang_Object_;
        }

        /// <summary>
        /// Both arguments are borrowed from the JNI call: the key becomes a managed string and the
        /// value a Java.Lang.Object wrapper. Whatever AddParameters returns goes back to Java as a
        /// fresh local reference, or as a JNI null for null.
        /// </summary>
        static IntPtr n_AddParameters_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.AddParameters (p0, p1));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='addParameters' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("addParameters", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", "GetAddParameters_Ljava_lang_String_Ljava_lang_Object_Handler")]
        public override unsafe global::Java.Lang.Object AddParameters (string p0, global::Java.Lang.Object p1)
        {
            // NewString makes a local reference owned only by this call; a null p0 gives a JNI
            // null.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                // The value's existing handle is passed directly, so no extra reference is created
                // for it; null becomes a JNI null.
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addParameters.(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
                // TransferLocalRef hands the result's local reference to the returned wrapper so
                // it is not leaked; a null Java result gives null.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even if the Java method throws, so the key's local reference is freed on
                // every path; KeepAlive keeps p1's handle valid until the call has returned.
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        static Delegate cb_addTag_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetAddTag_Ljava_lang_String_Handler ()
        {
            if (cb_addTag_Ljava_lang_String_ == null)
                cb_addTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTag_Ljava_lang_String_);
            return cb_addTag_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the borrowed tag reference to a managed string, then calls AddTag virtually so
        /// a managed override handles the Java call.
        /// </summary>
        static IntPtr n_AddTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.AddTag (p0));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='addTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("addTag", "(Ljava/lang/String;)Ljava/lang/Object;", "GetAddTag_Ljava_lang_String_Handler")]
        public override unsafe global::Java.Lang.Object AddTag (string p0)
        {
            // The tag becomes a call-owned local reference; a null tag is passed as a JNI null.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addTag.(Ljava/lang/String;)Ljava/lang/Object;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only the string's local reference needs freeing here; no Java.Lang.Object
                // argument is passed, so there is nothing to keep alive.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of addTags.
        /// </summary>
        static Delegate cb_addTags_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetAddTags_Ljava_util_List_Handler ()
        {
            if (cb_addTags_Ljava_util_List_ == null)
                cb_addTags_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTags_Ljava_util_List_);
            return cb_addTags_Ljava_util_List_;
        }

        static IntPtr n_AddTags_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java list is wrapped as an IList over the same Java reference without taking
            // ownership, so a managed override reads its elements from the caller's list.
            global::System.Collections.IList p0 = JavaList.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='addTags' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
        [Register ("addTags", "(Ljava/util/List;)Ljava/lang/Object;", "GetAddTags_Ljava_util_List_Handler")]
        public virtual unsafe global::Java.Lang.Object AddTags (global::System.Collections.IList p0)
        {
            // ToLocalJniHandle turns the managed list into a java.util.List local reference that
            // this call owns; a null list is passed as a JNI null.
            IntPtr native_p0 = JavaList.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addTags.(Ljava/util/List;)Ljava/lang/Object;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The list reference made above is deleted on every path, and p0 is kept alive
                // until the Java call has finished with it.
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of generateShortUrl, whose Java return type is
        /// void.
        /// </summary>
        static Delegate cb_generateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_;
#pragma warning disable 0169
        static Delegate GetGenerateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_Handler ()
        {
            if (cb_generateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ == null)
                cb_generateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GenerateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_);
            return cb_generateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_;
        }

        static void n_GenerateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The borrowed listener reference is resolved to its managed interface implementation,
            // so a managed override receives the same listener Java passed.
            AndroidNativeBranch.IBranchLinkCreateListener callback = global::Java.Lang.Object.GetObject<AndroidNativeBranch.IBranchLinkCreateListener> (native_callback, JniHandleOwnership.DoNotTransfer);
            __this.GenerateShortUrl (callback);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='generateShortUrl' and count(parameter)=1 and parameter[1][@type='io.branch.referral.Branch.BranchLinkCreateListener']]"
        [Register ("generateShortUrl", "(Lio/branch/referral/Branch$BranchLinkCreateListener;)V", "GetGenerateShortUrl_Lio_branch_referral_Branch_BranchLinkCreateListener_Handler")]
        public virtual unsafe void GenerateShortUrl (AndroidNativeBranch.IBranchLinkCreateListener callback)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The cast goes through object because the listener is typed as an interface. An
                // implementation that does not derive from Java.Lang.Object throws
                // InvalidCastException here, before any Java call is made. A null listener is sent
                // as a JNI null.
                __args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) (object) callback).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("generateShortUrl.(Lio/branch/referral/Branch$BranchLinkCreateListener;)V", this, __args);
            } finally {
                // Keeps the managed listener and its Java reference alive until the Java call has
                // returned.
                GC.KeepAlive (callback);
            }
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls of setAlias.
        /// </summary>
        static Delegate cb_setAlias_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetAlias_Ljava_lang_String_Handler ()
        {
            if (cb_setAlias_Ljava_lang_String_ == null)
                cb_setAlias_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAlias_Ljava_lang_String_);
            return cb_setAlias_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the borrowed alias to a managed string and calls SetAlias virtually; the
        /// builder it returns goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_SetAlias_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_alias)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string alias = JNIEnv.GetString (native_alias, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetAlias (alias));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setAlias' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setAlias", "(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetAlias_Ljava_lang_String_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetAlias (string alias)
        {
            // A null alias is passed as a JNI null; otherwise the string becomes a local reference
            // freed in the finally block.
            IntPtr native_alias = JNIEnv.NewString (alias);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_alias);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setAlias.(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                // The result is wrapped as BranchShortLinkBuilder because the Java signature
                // returns that class; TransferLocalRef gives its local reference to the returned
                // wrapper, and a null result gives null.
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_alias);
            }
        }

        static Delegate cb_setCampaign_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetCampaign_Ljava_lang_String_Handler ()
        {
            if (cb_setCampaign_Ljava_lang_String_ == null)
                cb_setCampaign_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCampaign_Ljava_lang_String_);
            return cb_setCampaign_Ljava_lang_String_;
        }

        /// <summary>
        /// Same reverse path as for setAlias, with the campaign string borrowed from the JNI call.
        /// </summary>
        static IntPtr n_SetCampaign_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_campaign)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string campaign = JNIEnv.GetString (native_campaign, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetCampaign (campaign));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setCampaign' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setCampaign", "(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetCampaign_Ljava_lang_String_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetCampaign (string campaign)
        {
            // The campaign string is marshalled as the alias is in SetAlias, and its local
            // reference is deleted even when the Java call throws.
            IntPtr native_campaign = JNIEnv.NewString (campaign);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_campaign);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setCampaign.(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_campaign);
            }
        }

        static Delegate cb_setChannel_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetChannel_Ljava_lang_String_Handler ()
        {
            if (cb_setChannel_Ljava_lang_String_ == null)
                cb_setChannel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetChannel_Ljava_lang_String_);
            return cb_setChannel_Ljava_lang_String_;
        }

        /// <summary>
        /// The channel string is borrowed, not owned, so nothing is freed here; the JNI call
        /// releases it.
        /// </summary>
        static IntPtr n_SetChannel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string channel = JNIEnv.GetString (native_channel, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetChannel (channel));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setChannel' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setChannel", "(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetChannel_Ljava_lang_String_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetChannel (string channel)
        {
            // The channel becomes a local reference owned by this call and released in the finally
            // block below.
            IntPtr native_channel = JNIEnv.NewString (channel);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_channel);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setChannel.(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_channel);
            }
        }

        static Delegate cb_setDefaultToLongUrl_Z;
#pragma warning disable 0169
        static Delegate GetSetDefaultToLongUrl_ZHandler ()
        {
            if (cb_setDefaultToLongUrl_Z == null)
                cb_setDefaultToLongUrl_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetDefaultToLongUrl_Z);
            return cb_setDefaultToLongUrl_Z;
        }

        /// <summary>
        /// The boolean arrives already converted from the JNI boolean, so only the receiver needs
        /// resolving.
        /// </summary>
        static IntPtr n_SetDefaultToLongUrl_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetDefaultToLongUrl (p0));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setDefaultToLongUrl' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setDefaultToLongUrl", "(Z)Ljava/lang/Object;", "GetSetDefaultToLongUrl_ZHandler")]
        public override unsafe global::Java.Lang.Object SetDefaultToLongUrl (bool p0)
        {
            // A bool is passed by value as a JNI boolean, so no reference is created and no
            // finally block is needed.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setDefaultToLongUrl.(Z)Ljava/lang/Object;", this, __args);
            // The Java signature returns java.lang.Object rather than the builder class, so the
            // result is wrapped as a plain Java.Lang.Object, and any conversion is left to the
            // caller.
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_setDuration_I;
#pragma warning disable 0169
        static Delegate GetSetDuration_IHandler ()
        {
            if (cb_setDuration_I == null)
                cb_setDuration_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetDuration_I);
            return cb_setDuration_I;
        }

        /// <summary>
        /// The int is passed through to SetDuration unchanged, and the builder it returns goes back
        /// to Java as a local reference.
        /// </summary>
        static IntPtr n_SetDuration_I (IntPtr jnienv, IntPtr native__this, int duration)
        {
            global::IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetDuration (duration));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setDuration", "(I)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetDuration_IHandler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetDuration (int duration)
        {
            // The int is copied into the JNI argument unchanged; nothing here checks its range, so
            // zero, negative or any other value reaches Java as given.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (duration);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setDuration.(I)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
            return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_setFeature_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetFeature_Ljava_lang_String_Handler ()
        {
            if (cb_setFeature_Ljava_lang_String_ == null)
                cb_setFeature_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetFeature_Ljava_lang_String_);
            return cb_setFeature_Ljava_lang_String_;
        }

        /// <summary>
        /// The borrowed feature reference is converted to a managed string before SetFeature is
        /// called virtually.
        /// </summary>
        static IntPtr n_SetFeature_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_feature)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string feature = JNIEnv.GetString (native_feature, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetFeature (feature));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setFeature' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setFeature", "(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetFeature_Ljava_lang_String_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetFeature (string feature)
        {
            // The feature string gets its own local reference, released in the finally block; null
            // is sent as a JNI null.
            IntPtr native_feature = JNIEnv.NewString (feature);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_feature);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setFeature.(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_feature);
            }
        }

        static Delegate cb_setParameters_Lorg_json_JSONObject_;
#pragma warning disable 0169
        static Delegate GetSetParameters_Lorg_json_JSONObject_Handler ()
        {
            if (cb_setParameters_Lorg_json_JSONObject_ == null)
                cb_setParameters_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetParameters_Lorg_json_JSONObject_);
            return cb_setParameters_Lorg_json_JSONObject_;
        }

        static IntPtr n_SetParameters_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parameters)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The JSON object is wrapped without taking ownership, so the reference stays owned by
            // the JNI call.
            global::Org.Json.JSONObject parameters = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_parameters, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetParameters (parameters));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setParameters' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register ("setParameters", "(Lorg/json/JSONObject;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetParameters_Lorg_json_JSONObject_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetParameters (global::Org.Json.JSONObject parameters)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null JSONObject is sent as a JNI null; otherwise its existing handle is
                // passed, so no local reference is created and only KeepAlive is needed below.
                __args [0] = new JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setParameters.(Lorg/json/JSONObject;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the JSONObject wrapper alive so its handle stays valid until the Java call
                // returns.
                GC.KeepAlive (parameters);
            }
        }

        static Delegate cb_setStage_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetStage_Ljava_lang_String_Handler ()
        {
            if (cb_setStage_Ljava_lang_String_ == null)
                cb_setStage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetStage_Ljava_lang_String_);
            return cb_setStage_Ljava_lang_String_;
        }

        /// <summary>
        /// The stage string is borrowed from the JNI call and converted before SetStage is called
        /// virtually.
        /// </summary>
        static IntPtr n_SetStage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stage)
        {
            IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string stage = JNIEnv.GetString (native_stage, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetStage (stage));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setStage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setStage", "(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetStage_Ljava_lang_String_Handler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetStage (string stage)
        {
            // The stage becomes a call-owned local reference; the finally block frees it even if
            // setStage throws.
            IntPtr native_stage = JNIEnv.NewString (stage);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_stage);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setStage.(Ljava/lang/String;)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_stage);
            }
        }

        static Delegate cb_setType_I;
#pragma warning disable 0169
        static Delegate GetSetType_IHandler ()
        {
            if (cb_setType_I == null)
                cb_setType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetType_I);
            return cb_setType_I;
        }

        /// <summary>
        /// The int type is passed through unchanged, so a managed override sees exactly the value
        /// Java supplied.
        /// </summary>
        static IntPtr n_SetType_I (IntPtr jnienv, IntPtr native__this, int type)
        {
            global::IO.Branch.Referral.BranchShortLinkBuilder __this = global::Java.Lang.Object.GetObject<IO.Branch.Referral.BranchShortLinkBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetType (type));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='io.branch.referral']/class[@name='BranchShortLinkBuilder']/method[@name='setType' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setType", "(I)Lio/branch/referral/BranchShortLinkBuilder;", "GetSetType_IHandler")]
        public virtual unsafe global::IO.Branch.Referral.BranchShortLinkBuilder SetType (int type)
        {
            // As in SetDuration, the int reaches Java unchanged and unchecked, and no cleanup is
            // needed because no reference is created.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (type);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setType.(I)Lio/branch/referral/BranchShortLinkBuilder;", this, __args);
            // The builder returned by setType is wrapped with TransferLocalRef, so its local
            // reference is owned by the returned object.
            return global::Java.Lang.Object.GetObject<global::IO.Branch.Referral.BranchShortLinkBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
