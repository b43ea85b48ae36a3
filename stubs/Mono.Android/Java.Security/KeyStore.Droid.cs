// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Java.Security
{
	public partial interface IKey : IJavaObject
	{
		byte []? GetEncoded ();
		string? Algorithm { get; }
		string? Format { get; }
	}

	/// <summary>Entries in memory; Store writes them (alias and base64 bytes, one per line) and Load reads them back.</summary>
	public partial class KeyStore : Java.Lang.Object
	{
		readonly Dictionary<string, IEntry> entries = new Dictionary<string, IEntry> ();
		KeyStore () { }
		public static string DefaultType => "BKS";
		public static KeyStore GetInstance (string? type) => new KeyStore ();
		public void Load (System.IO.Stream? stream, char []? password)
		{
			entries.Clear ();
			if (stream == null)
				return;
			using var reader = new System.IO.StreamReader (stream, leaveOpen: true);
			string? line;
			while ((line = reader.ReadLine ()) != null) {
				var tab = line.IndexOf ('\t');
				if (tab > 0)
					entries [line.Substring (0, tab)] = new SecretKeyEntry (new Javax.Crypto.Spec.SecretKeySpec (Convert.FromBase64String (line.Substring (tab + 1)), "AES"));
			}
		}
		public void Store (System.IO.Stream stream, char []? password)
		{
			using var writer = new System.IO.StreamWriter (stream, leaveOpen: true);
			foreach (var kv in entries)
				if (kv.Value is SecretKeyEntry s)
					writer.WriteLine (kv.Key + "\t" + Convert.ToBase64String (s.SecretKey.GetEncoded () ?? Array.Empty<byte> ()));
		}
		public bool ContainsAlias (string alias) => entries.ContainsKey (alias);
		public IEntry? GetEntry (string alias, IProtectionParameter? protParam) => entries.TryGetValue (alias, out var e) ? e : null;
		public void SetEntry (string alias, IEntry entry, IProtectionParameter? protParam) => entries [alias] = entry;
		public void DeleteEntry (string alias) => entries.Remove (alias);
		public IEnumerable<string> Aliases () => entries.Keys.ToList ();

		public partial interface IEntry : IJavaObject { }
		public partial interface IProtectionParameter : IJavaObject { }

		public partial class PasswordProtection : Java.Lang.Object, IProtectionParameter
		{
			public PasswordProtection (char []? password) { }
		}

		public sealed partial class SecretKeyEntry : Java.Lang.Object, IEntry
		{
			public SecretKeyEntry (Javax.Crypto.ISecretKey secretKey) { SecretKey = secretKey; }
			public Javax.Crypto.ISecretKey SecretKey { get; }
		}
	}

	public partial class KeyStoreException : Java.Lang.Exception { }
}
