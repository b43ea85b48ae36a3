// Stand-in for Mono.Android (Java.Interop, not served here): member access of a bound Java type, without a JVM.
// A call that returns an object answers a new handle (GetObject<T> then makes a peer of the type asked for),
// void calls do nothing (unless a stand-in of the bound class gave the method a body, VoidMethods), numbers are 0 and
// booleans false; fields keep no values.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public class JniType
	{
		/// <summary>
		/// The name is never looked up, so an unknown class still gets a handle, where Java.Interop
		/// throws when it cannot find the class.
		/// </summary>
		public JniType (string name) { PeerReference = new JniObjectReference (JniHandles.NewHandle ()); }
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers
	{
		JniType? type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType) : this (jniPeerTypeName, managedPeerType, false) { }
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		static JniObjectReference NewObject () => new JniObjectReference (JniHandles.NewHandle ());

		/// <summary>Bodies that a stand-in of a bound Java class gives its void methods, by JNI class name and member id.</summary>
		public static readonly Dictionary<(string Type, string Member), VoidMethod> VoidMethods = new ();
		public unsafe delegate void VoidMethod (JniArgumentValue* parameters);

		public sealed unsafe class JniInstanceMethods
		{
			internal JniInstanceMethods (JniPeerMembers members) { Members = members; }
			public JniPeerMembers Members { get; }

			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => NewObject ();
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

			/// <summary>
			/// self is never checked, so null passes here, unlike Java.Interop, which throws
			/// ArgumentNullException for it.
			/// </summary>
			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => NewObject ();

			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				if (VoidMethods.TryGetValue ((Members.JniPeerTypeName, encodedMember), out var body))
					body (parameters);
			}
			public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => NewObject ();

			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => NewObject ();
		}

		public sealed unsafe class JniStaticMethods
		{
			internal JniStaticMethods (JniPeerMembers members) { Members = members; }
			public JniPeerMembers Members { get; }

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => 0;
			public long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => 0;
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => NewObject ();
		}

		public sealed class JniInstanceFields
		{
			internal JniInstanceFields (JniPeerMembers members) { Members = members; }
			public JniPeerMembers Members { get; }

			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => false;
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => 0;
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => 0;
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => 0;
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => NewObject ();

			public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, int value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, long value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, double value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
		}

		public sealed class JniStaticFields
		{
			internal JniStaticFields (JniPeerMembers members) { Members = members; }
			public JniPeerMembers Members { get; }

			public int GetInt32Value (string encodedMember) => 0;
			public JniObjectReference GetObjectValue (string encodedMember) => NewObject ();

			public void SetValue (string encodedMember, JniObjectReference value) { }
		}
	}
}
