// Stand-in for Mono.Android (Java.Lang.Object, not served here): the managed peer of a Java object, without a JVM.
// Each peer holds a handle of the stand-in's handle table. GetObject<T> answers the peer a handle stands for, or
// makes a new peer of the type asked for: its (IntPtr, JniHandleOwnership) constructor, or for an interface or
// abstract class the "<Name>Invoker" type beside it.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		public Object () { SetHandle (JniHandles.NewHandle (), JniHandleOwnership.TransferLocalRef); }
		public Object (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JniHandles.Bind (value, this);
		}

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> GetObject<T> (handle, transfer);

		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> handle == IntPtr.Zero ? null : JniHandles.Get (handle) as T ?? (T) Peers.Create (typeof (T), handle, transfer);

		public void Dispose ()
		{
			Dispose (true);
			JniHandles.Release (handle, true);
			handle = IntPtr.Zero;
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) { }
	}

	static class Peers
	{
		public static object Create (Type type, IntPtr handle, JniHandleOwnership transfer)
		{
			var peer = type;
			if (type.IsInterface || type.IsAbstract)
				peer = type.Assembly.GetType (type.FullName + "Invoker") ?? throw new NotSupportedException ($"No Invoker for {type.FullName}.");
			return Activator.CreateInstance (peer, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null)!;
		}
	}
}
