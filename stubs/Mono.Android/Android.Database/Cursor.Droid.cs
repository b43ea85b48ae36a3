// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Database
{
	public partial interface ICursor : IJavaObject, IDisposable
	{
		int Count { get; }
		int Position { get; }
		bool MoveToFirst ();
		bool MoveToNext ();
		bool MoveToPosition (int position);
		int GetColumnIndex (string? columnName);
		int GetColumnIndexOrThrow (string? columnName);
		string? GetString (int columnIndex);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
		void Close ();
	}

	/// <summary>A cursor over no rows (the stand-in device has no media), with the columns asked for.</summary>
	public sealed class EmptyCursor : Java.Lang.Object, ICursor
	{
		readonly List<string> columns;
		public EmptyCursor (string []? columns) { this.columns = columns?.ToList () ?? new List<string> (); }
		public int Count => 0;
		public int Position => -1;
		public bool MoveToFirst () => false;
		public bool MoveToNext () => false;
		public bool MoveToPosition (int position) => false;
		public int GetColumnIndex (string? columnName) => columnName == null ? -1 : columns.IndexOf (columnName);
		public int GetColumnIndexOrThrow (string? columnName) => GetColumnIndex (columnName) is var i && i >= 0 ? i : throw new Java.Lang.IllegalArgumentException ($"column '{columnName}' does not exist");
		public string? GetString (int columnIndex) => throw new Java.Lang.IllegalStateException ("no row");
		public int GetInt (int columnIndex) => throw new Java.Lang.IllegalStateException ("no row");
		public long GetLong (int columnIndex) => throw new Java.Lang.IllegalStateException ("no row");
		public void Close () { }
	}
}
