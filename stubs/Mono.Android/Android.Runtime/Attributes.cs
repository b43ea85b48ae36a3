// Stand-in for Mono.Android (Android.Runtime, not served here): the attributes and small types of generated bindings.
using System;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct | AttributeTargets.Enum)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string? Signature { get; set; }
		public string? Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class StringDefAttribute : Attribute
	{
		public string? Type { get; set; }
		public string []? Fields { get; set; }
	}

	public static class JNINativeWrapper
	{
		// Without a JVM nothing calls back through the delegate; it is handed back as it is.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public struct JValue
	{
		readonly long integer;
		readonly IntPtr handle;

		public JValue (int value) : this () { integer = value; }
		public JValue (IntPtr value) : this () { handle = value; }
		public JValue (IJavaObject? value) : this () { handle = value == null ? IntPtr.Zero : value.Handle; }
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) { }
	}
}
