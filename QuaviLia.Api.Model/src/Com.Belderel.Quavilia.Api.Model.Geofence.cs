/*
 * Wraps the Java class com/belderel/quavilia/api/model/Geofence, which holds two strings and a
 * float, so managed code can create, read and copy instances through JNI. Strings cross the
 * boundary as JNI local string references. They are made before each call and deleted after it,
 * while the float is passed and returned by value with no reference to manage. Getters invoke
 * their Java method non-virtually and convert the returned reference or value, and every lookup
 * goes through the static _members table by JNI signature string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belderel.Quavilia.Api.Model
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']"
    [global::Android.Runtime.Register("com/belderel/quavilia/api/model/Geofence", DoNotGenerateAcw = true)]
    public sealed partial class Geofence : global::Java.Lang.Object
    {
        /// <summary>
        /// The Java class name here must match exactly; _members resolves the class and every
        /// member signature below against it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belderel/quavilia/api/model/Geofence", typeof(Geofence));

        /// <summary>
        /// Class handle resolved through _members; the new modifier hides the base member of the
        /// same name.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            // The Java.Lang.Object base uses this table for the calls it makes on behalf of this
            // type.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            // Together with ThresholdType, tells the base class which Java class and which managed
            // type this binding stands for.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Adopts an existing Java reference. Java.Lang.Object.GetObject uses a constructor of this
        /// shape when Copy returns a Geofence.
        /// </summary>
        internal Geofence(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/constructor[@name='Geofence' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='float']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;F)V", "")]
        public unsafe Geofence(string p0, string p1, float p2) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java instance is bound, so returning here
            // avoids creating another one.
            if (Handle != IntPtr.Zero)
                return;

            // NewString copies each managed string into a new Java string and returns a local
            // reference. Both are made before the try so that the finally block can free them.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            try
            {
                // Three slots in the order of the (String, String, F) signature: the two string
                // references, then the float.
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                // p2 goes in by value; a float needs no JNI reference, so there is nothing to
                // delete for it later.
                __args[2] = new JniArgumentValue(p2);
                // Create, bind and then complete construction, in that order and with one and the
                // same signature.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;F)V", GetType(), __args);
                SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;F)V", this, __args);
            }
            finally
            {
                // Frees both local string references after the constructor has returned. Locals
                // that are left undeleted pile up in the JNI local reference table across repeated
                // calls.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='getLatitude' and count(parameter)=0]"
        public unsafe string Latitude
        {
            [global::Android.Runtime.Register("getLatitude", "()Ljava/lang/String;", "")]
            get
            {
                try
                {
                    // Calls getLatitude non-virtually; the result comes back as a Java string
                    // reference.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getLatitude.()Ljava/lang/String;", this, null);
                    // GetString copies the Java string into a managed string, and because
                    // ownership is TransferLocalRef it also releases the local reference.
                    return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='getLongitude' and count(parameter)=0]"
        public unsafe string Longitude
        {
            [global::Android.Runtime.Register("getLongitude", "()Ljava/lang/String;", "")]
            get
            {
                try
                {
                    // Follows the same path as Latitude, using getLongitude.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getLongitude.()Ljava/lang/String;", this, null);
                    return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='getRadiusMeters' and count(parameter)=0]"
        public unsafe float RadiusMeters
        {
            [global::Android.Runtime.Register("getRadiusMeters", "()F", "")]
            get
            {
                try
                {
                    // InvokeNonvirtualSingleMethod returns the primitive float directly, so there
                    // is no reference to convert or release.
                    float __ret = _members.InstanceMethods.InvokeNonvirtualSingleMethod("getRadiusMeters.()F", this, null);
                    return __ret;
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='component1' and count(parameter)=0]"
        [global::Android.Runtime.Register("component1", "()Ljava/lang/String;", "")]
        public unsafe string Component1()
        {
            try
            {
                // component1 returns a String, like getLatitude, and it is converted and released
                // the same way.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/lang/String;", this, null);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='component2' and count(parameter)=0]"
        [global::Android.Runtime.Register("component2", "()Ljava/lang/String;", "")]
        public unsafe string Component2()
        {
            try
            {
                // component2 returns a String and is handled exactly like component1.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/lang/String;", this, null);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='component3' and count(parameter)=0]"
        [global::Android.Runtime.Register("component3", "()F", "")]
        public unsafe float Component3()
        {
            try
            {
                // component3 returns a primitive float, the same type as the third constructor
                // parameter, by value.
                float __ret = _members.InstanceMethods.InvokeNonvirtualSingleMethod("component3.()F", this, null);
                return __ret;
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.quavilia.api.model']/class[@name='Geofence']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='float']]"
        [global::Android.Runtime.Register("copy", "(Ljava/lang/String;Ljava/lang/String;F)Lcom/belderel/quavilia/api/model/Geofence;", "")]
        public unsafe global::Com.Belderel.Quavilia.Api.Model.Geofence Copy(string latitude, string longitude, float radiusMeters)
        {
            // Both strings become local references before the try, so the finally block frees them
            // even if the Java copy call throws.
            IntPtr native_latitude = global::Android.Runtime.JNIEnv.NewString(latitude);
            IntPtr native_longitude = global::Android.Runtime.JNIEnv.NewString(longitude);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_latitude);
                __args[1] = new JniArgumentValue(native_longitude);
                // radiusMeters is passed by value as the F in the copy signature.
                __args[2] = new JniArgumentValue(radiusMeters);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/lang/String;Ljava/lang/String;F)Lcom/belderel/quavilia/api/model/Geofence;", this, __args);
                // Wraps the Geofence that Java copy returns through the internal reference
                // constructor and takes over the local reference; a null result gives null.
                return global::Java.Lang.Object.GetObject<global::Com.Belderel.Quavilia.Api.Model.Geofence>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Releases the two string references that were made for this call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_latitude);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_longitude);
            }
        }
    } /* class Geofence */
} /* namespace Com.Belderel.Quavilia.Api.Model */
