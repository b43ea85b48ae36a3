// Stand-in for the ElnoNix push/messaging SDK (package com.elnonix.json, not served here): plain peers of its JSON types.
using System;
using Android.Runtime;

namespace ElnoNix.Json
{
	public partial interface IJsonSerializable : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("com/elnonix/json/JsonValue", DoNotGenerateAcw = true)]
	public partial class JsonValue : Java.Lang.Object
	{
		protected JsonValue (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/json/JsonList", DoNotGenerateAcw = true)]
	public partial class JsonList : Java.Lang.Object
	{
		protected JsonList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/json/JsonMap", DoNotGenerateAcw = true)]
	public partial class JsonMap : Java.Lang.Object
	{
		protected JsonMap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/json/JsonPredicate", DoNotGenerateAcw = true)]
	public partial class JsonPredicate : Java.Lang.Object
	{
		protected JsonPredicate (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/json/ValueMatcher", DoNotGenerateAcw = true)]
	public partial class ValueMatcher : Java.Lang.Object
	{
		protected ValueMatcher (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
