// Stand-in for Mono.Android (org.json.JSONObject, not served here): a JSON object that keeps its names and values in
// insertion order and writes itself as JSON text.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Json
{
	public partial class JSONObject
	{
		readonly List<KeyValuePair<string, object?>> values = new List<KeyValuePair<string, object?>> ();

		public JSONObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		JSONObject Set (string name, object? value)
		{
			// A name that is put again moves to the end here; Android's JSONObject keeps its
			// place.
			values.RemoveAll (kv => kv.Key == name);
			values.Add (new KeyValuePair<string, object?> (name, value));
			return this;
		}

		public JSONObject Put (string name, string? value) => Set (name, value);
		public JSONObject Put (string name, bool value) => Set (name, value);
		public JSONObject Put (string name, int value) => Set (name, value);
		public JSONObject Put (string name, long value) => Set (name, value);
		public JSONObject Put (string name, double value) => Set (name, value);
		public JSONObject Put (string name, Java.Lang.Object? value) => Set (name, value);

		public override string ToString ()
		{
			var dictionary = new Dictionary<string, object?> ();
			foreach (var kv in values)
				dictionary [kv.Key] = kv.Value is Java.Lang.Object o ? (o is JSONObject j ? System.Text.Json.JsonDocument.Parse (j.ToString ()).RootElement : o.ToString ()) : kv.Value;
			return System.Text.Json.JsonSerializer.Serialize (dictionary);
		}
	}
}
