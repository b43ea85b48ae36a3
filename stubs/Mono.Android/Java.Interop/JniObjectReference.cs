// Stand-in for Mono.Android (Java.Interop, not served here): JNI references, argument values and peer interfaces.
using System;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle) { Handle = handle; }

		public IntPtr Handle { get; }
	}

	/// <summary>
	/// Keeps numbers and the handle apart, unlike Java.Interop, which overlays them at one offset.
	/// </summary>
	public struct JniArgumentValue
	{
		readonly long integer;
		readonly double real;
		readonly IntPtr handle;

		public JniArgumentValue (bool value) : this () { integer = value ? 1 : 0; }
		public JniArgumentValue (int value) : this () { integer = value; }
		public JniArgumentValue (long value) : this () { integer = value; }
		public JniArgumentValue (double value) : this () { real = value; }
		public JniArgumentValue (IntPtr value) : this () { handle = value; }
		public JniArgumentValue (JniObjectReference value) : this () { handle = value.Handle; }
		public JniArgumentValue (IJavaPeerable? value) : this () { handle = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		// The object handle the value carries (IntPtr.Zero for a number).
		public IntPtr Reference => handle;
	}

	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}
}
