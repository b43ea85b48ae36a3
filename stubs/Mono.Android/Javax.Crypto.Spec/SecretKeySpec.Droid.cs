// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Javax.Crypto.Spec
{
	public partial class SecretKeySpec : Java.Lang.Object, Javax.Crypto.ISecretKey
	{
		readonly byte [] key;
		public SecretKeySpec (byte [] key, string algorithm) { this.key = (byte []) key.Clone (); Algorithm = algorithm; }
		public byte []? GetEncoded () => (byte []) key.Clone ();
		public string? Algorithm { get; }
		public string? Format => "RAW";
	}
}
